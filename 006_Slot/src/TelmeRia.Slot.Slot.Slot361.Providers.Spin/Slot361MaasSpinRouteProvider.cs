/*
 * Converts a regular spin response from the game service into Slot361MaasSpinModel. When fast spin
 * is enabled and the response has anticipation data, the reels are shown with nudge results
 * already applied. The reel grid is built first, through ViewReelsProvider and Transpose, because
 * its count is written into Combinations before the win lines are converted. Free-spin counters
 * default to 0, and IsAnyFreeSpins is derived from them.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Providers.Spin
{
    public class Slot361MaasSpinRouteProvider : IProvider<Slot361MaasSpinResponse, Slot361MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;


        public Slot361MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider
        )
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        public Slot361MaasSpinModel ConvertObject(Slot361MaasSpinResponse obj)
        {
            var spinMaasModel = new Slot361MaasSpinModel();
            Map(obj, spinMaasModel);
            return spinMaasModel;
        }

        public void Map(Slot361MaasSpinResponse source, Slot361MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The possibly nudge-adjusted field is what the client sees as ViewReels. The
            // untouched source.GameField is not kept on the model.
            GameField gameFieldForFastSpins = GetGameFieldForFastSpins(source.GameField, source.Anticipation); 
            target.ViewReels = _reelsProvider.ConvertObject(gameFieldForFastSpins)
                .Transpose();
            
            if (source.Combinations != null)
            {
                // ReelCount must be set before the win-line conversion below, which reads it from
                // Combinations.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);

            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(TelmeRia.Core.ReelNetAPI.ExtraWinType.Normal, ignoreCase: true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when a FreeSpins block exists and its total is above zero. A block with
            // total 0 still counts as no free spins.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;

            target.MysteryFakeReels = source.MysteryReplacements;
            target.Progressions = source.Progressions;
            target.CoinToss = source.CoinToss;
            target.Anticipation = source.Anticipation;
            if (source.SocialJackpot != null)
            {
                target.SocialJpWinAmount = source.SocialJackpot.SocialJackpots[0].JackpotWin;
            }
        }

        /// <summary>
        /// Returns the original field unless anticipation is present and fast spin is enabled.
        /// Otherwise it returns a new field in which each NUDGE entry writes its JackpotId at its
        /// Position key.
        /// </summary>
        private GameField GetGameFieldForFastSpins(GameField sourceGameField, Slot361NudgeAnticipationDto sourceAnticipation)
        {
            if(sourceAnticipation == null || !_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return sourceGameField;
            }
            // Copying the dictionary leaves the response's own GameField unchanged.
            Dictionary<string, int> modifierReels = new Dictionary<string, int>(sourceGameField.Reels);
            foreach(var item in sourceAnticipation.Anticipation){
                // The type match is exact and case-sensitive, and entries of any other type are
                // ignored.
                if(item.Type == "NUDGE")
                {
                    // Only the first value of each NUDGE entry is applied. For example, Reels
                    // {"3": 7} with a first value of Position "3" and JackpotId 12 gives {"3":
                    // 12}. A Position that is not yet a key is added.
                    var anticipationMessage = item.Value[0];
                    modifierReels[anticipationMessage.Position] = anticipationMessage.JackpotId;
                }
            }
            return new GameField { Reels = modifierReels };
        }
    }
}
