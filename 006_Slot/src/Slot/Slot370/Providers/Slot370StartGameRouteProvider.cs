/*
 * Converts the raw start-game response into the Slot370 model that the response provider later
 * turns into the client response. ConvertObject creates a fresh model and passes it to Map. Map
 * copies the route, bets, reels, free spins, jackpots and mini-game data. It uses the view reels
 * provider for the game field and the social jackpot bonus provider for the bonus data. TypedBet,
 * BalanceInCoins and Progressions are written only when the source has them, so a model passed to
 * Map directly keeps its earlier values otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using Monosyne.Ext;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot370.Providers
{
    /// <inheritdoc />
    public class Slot370StartGameRouteProvider : IProvider<Slot370MaasStartGameResponse, Slot370MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        /// <inheritdoc />
        public Slot370StartGameRouteProvider(ViewReelsProvider viewReelsProvider, SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        #region IProvider<Slot370MaasStartGameResponse,Slot370MaasStartGameModel> Members

        /// <inheritdoc />
        public Slot370MaasStartGameModel ConvertObject(Slot370MaasStartGameResponse obj)
        {
            var model = new Slot370MaasStartGameModel();
            Map(obj, model);

            return model;
        }

        /// <inheritdoc />
        public void Map(Slot370MaasStartGameResponse source, Slot370MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet values arrive as dictionary keys and are parsed with long.Parse in enumeration
            // order; a key that is not a whole number throws a FormatException.
            target.Bets      = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();

            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }

            // The model gets a dynamic max bet only when HigherMaxBet is true; otherwise it is
            // null, and no DYNAMIC_MAX_BETS feature is sent.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel
            {
                OriginalMaxBet = source.Bets.OriginalMaxBet
            }
            : null;

            target.LastBet   = source.Bets.LastBet;
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);

            // The pay table is always set to an empty list, replacing anything already in the
            // model.
            target.PayTable = new List<PaytableItem>();

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            target.FreeSpins = source.FreeSpins;
            // The total free spin amount is also copied to its own property, next to the full
            // FreeSpins object.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;

            // A missing accumulated win is stored as 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            target.Jackpots = source.Jackpots;

            target.StartMiniGame = source.StartMiniGame;

            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
            target.MiniGameInfo = source.MiniGameInfo;

            if (source.Progressions != null)
            {
                target.Progressions = source.Progressions;
            }
        }
        #endregion
    }
}
