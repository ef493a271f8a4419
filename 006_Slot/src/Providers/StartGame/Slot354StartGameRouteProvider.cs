/*
 * Converts the start-game server response into the slot's start-game model. Map parses the bet
 * keys and copies balance, typed bet, last bet, free-spin, re-spin, jackpot and locked-zone data.
 * It converts reels, pay table, communal jackpot bonus, sticky positions and wheel prizes through
 * the injected providers. A dynamic max-bet model is created only when the server reports a higher
 * maximum. Bets and FreeSpins are read without null checks, so the response must include both.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot354.Providers.StartGame
{
    public class Slot354StartGameRouteProvider : IProvider<Slot354MaasStartGameResponse, Slot354MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISocialJackpotBonusConvertor _jackpotBonusConvertor;
        private readonly ISlot354PositionsProvider _positionsProvider;
        private readonly ISlot336MaasPayTableProvider _payTableProvider;
        private readonly Slot354ScatWheelPrizesProvider _scatWheelPrizesProvider;

        public Slot354StartGameRouteProvider(ViewReelsProvider viewReelsProvider, ISocialJackpotBonusConvertor jackpotBonusConvertor, ISlot354PositionsProvider positionsProvider, ISlot336MaasPayTableProvider payTableProvider, Slot354ScatWheelPrizesProvider scatWheelPrizesProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _jackpotBonusConvertor = jackpotBonusConvertor;
            _positionsProvider = positionsProvider;
            _payTableProvider = payTableProvider;
            _scatWheelPrizesProvider = scatWheelPrizesProvider;
        }

        public Slot354MaasStartGameModel ConvertObject(Slot354MaasStartGameResponse obj)
        {
            var target = new Slot354MaasStartGameModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot354MaasStartGameResponse source, Slot354MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;

            // Each bet key must parse as a long, otherwise FormatException is thrown. The
            // dictionary values are not used.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }

            // Set explicitly to null when the flag is off, so a reused model drops any earlier
            // value.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel()
            {
                OriginalMaxBet = source.Bets.OriginalMaxBet
            } : null;
            target.LastBet = source.Bets.LastBet;
            // The grid is stored as converted, without the Transpose that the spin and re-spin
            // converters apply.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = GetPayTableItems(source.ScatIcons);

            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);

            target.ReSpins = source.ReSpins;
            target.Jackpots = source.Jackpots;
            target.CommunalJackpotsBonusModel = _jackpotBonusConvertor.ConvertObject(source.SocialJackpotBonus);

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }
            
            // Copied as is, so a missing block leaves LockedZones null.
            target.LockedZones = source.LockedZones;
            
            if (source.ScatWheelPrizes != null)
            {
                target.ScatWheelPrizes = _scatWheelPrizesProvider.Convert(source.ScatWheelPrizes);
            }
        }
        
        /// <summary>
        /// Builds one pay-table entry per scatter icon, in source order, named from the icon id and
        /// holding the icon's value as its only prize. Icon 5 with value 20 becomes id 5, name
        /// "SCAT_5", prizes [20]. An empty icon list yields an empty result.
        /// </summary>
        public List<PaytableItem> GetPayTableItems(Slot336MaasPayTable payTableModel)
        {
            const string scatterIconNameFormat = "SCAT_{0}";

            var icons = new List<PaytableItem>();
            
            foreach (var scatter in payTableModel.ScatIcons)
            {
                icons.Add(new PaytableItem
                {
                    id = scatter.IconId,
                    name = string.Format(scatterIconNameFormat, scatter.IconId),
                    prizes = new List<int> { scatter.Value }
                });
            }
            return icons;
        }        
    }
}
