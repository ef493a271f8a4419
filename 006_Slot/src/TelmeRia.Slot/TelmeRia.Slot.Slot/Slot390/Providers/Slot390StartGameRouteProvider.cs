/*
 * Converts the raw start-game response into Slot390StartGameModel. Most fields are copied over,
 * bet keys are parsed to long, and missing values default to 0. View reels, paytable, milestones,
 * locked rows and jackpot bonus are handed to their converters. Milestone thresholds are computed
 * before locked rows because GetLockedRows reads them. Jackpot counters and row multipliers are
 * flattened into dictionaries.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.Paytable;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    
    public class Slot390StartGameRouteProvider : IProvider<Slot390MaasStartGameResponse, Slot390StartGameModel>
    {
        private readonly Shared.Maas.Providers.ViewReelsProvider _viewReelsProvider;
        private readonly ISlot390MaasPayTableProvider _payTableProvider;
        private readonly ISlot390MilestoneConverter _milestoneConverter;
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly ISocialJackpotBonusConvertor _jackpotBonusConvertor;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot390StartGameRouteProvider(Shared.Maas.Providers.ViewReelsProvider viewReelsProvider
            , ISlot390MaasPayTableProvider payTableProvider
            , ISlot390MilestoneConverter milestoneConverter
            , ISlot390LockedRowsProvider lockedRowsProvider
            , ISocialJackpotBonusConvertor jackpotBonusConvertor
            , SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _milestoneConverter = milestoneConverter;
            _lockedRowsProvider = lockedRowsProvider;
            _jackpotBonusConvertor = jackpotBonusConvertor;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
            _payTableProvider = payTableProvider;
        }
        
        public Slot390StartGameModel ConvertObject(Slot390MaasStartGameResponse obj)
        {
            var slotStartGame = new Slot390StartGameModel();

            Map(obj, slotStartGame);

            return slotStartGame;
        }

        public void Map(Slot390MaasStartGameResponse source, Slot390StartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            
            // Bet keys are strings, so "100" becomes 100. long.Parse throws on a key that isn't a
            // number.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            
            // DynamicMaxBet is set only when HigherMaxBet is true; otherwise it is null.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel() { OriginalMaxBet = source.Bets.OriginalMaxBet} : null;
            
            target.LastBet = source.Bets.LastBet;
            
            // A null Bet leaves whatever TypedBet the target already had.
            if(source.Bet != null)
                target.TypedBet = source.Bet;

            target.BalanceInCoins = source?.UserStatus?.BalanceInCoins ?? 0;
            
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField); 
            
            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);
            
            target.FreeSpins = source.FreeSpins;

            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            
            target.MilestonesConfiguration = source.MilestonesConfiguration;

            // Without milestones, Milestones, RespinRowThresholds and LockedRows stay unset.
            // LockedRows depends on RespinRowThresholds, which is assigned just before it.
            if (source.milestones != null)
            {
                target.Milestones = _milestoneConverter.Convert(source.milestones);
                target.RespinRowThresholds = _milestoneConverter.GetRespinRowMilestone(source.milestones);
                target.LockedRows = _lockedRowsProvider.GetLockedRows(source.MilestonesConfiguration, target.RespinRowThresholds);
            }

            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                // Only the first re-spin counter is used.
                var reSpinCounter = source.ReSpins.Counters.ElementAt(0);

                target.ReSpinCount = reSpinCounter.CurrentAmount;
                target.ReSpinTotalAmount = reSpinCounter.TotalAmount;
            }
            
            target.ReSpins = source.ReSpins;

            target.RespinMode = source.RespinMode?.Id ?? 0;

            target.Jackpots = source.Jackpots;

            // ToDictionary throws ArgumentException on a duplicate Position. The result is null
            // when the block is missing.
            target.JackpotCounters = source.JackpotCounters?.JackpotCounters?.ToDictionary(c => c.Position, c => c.Counter);

            target.GreenMultipliers = source.GreenMultipliers?.GreenMultipliers;

            // This is the row-to-multiplier map read by the multiplier provider. Duplicate rows
            // throw, and it is null when absent.
            target.RowMultipliers = source.RowMultipliers?.RowMultipliers?.ToDictionary(c => c.Row, c => c.Multiplier);

            target.CommunalJackpotsBonusModel = _jackpotBonusConvertor.ConvertObject(source.SocialJackpotBonus);

            target.WheelPrizes = source.WheelPrizes;

            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
        }
    }
}
