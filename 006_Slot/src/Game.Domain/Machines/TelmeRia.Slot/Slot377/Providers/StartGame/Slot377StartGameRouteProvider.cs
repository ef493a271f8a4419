/*
 * Converts the server's start-game response into the start-game model that the start-game response
 * provider reads. Map parses the bet list and keeps the max-bet and typed-bet details. It converts
 * reels, pay table, progressions, communal-jackpot bonus and any pick-bonus game through injected
 * providers, and passes free-spin, accumulated-win and jackpot data straight through.
 */
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonus;
using System.Linq;
using TelmeRia.Slot.Slot.Slot377.Providers.Spin;

namespace TelmeRia.Slot.Slot.Slot377.Providers.StartGame
{
    public class Slot377StartGameRouteProvider : IProvider<Slot377MaasStartGameResponse, Slot377MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISlot377MaasPayTableProvider _payTableProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;
        private readonly ISlot377PickBonusConverter _bonusGameProvider;

        public Slot377StartGameRouteProvider(ViewReelsProvider viewReelsProvider, ISlot377MaasPayTableProvider payTableProvider,
            ProgressStateProvider progressStateProvider, SocialJackpotBonusProvider socialJackpotBonusProvider,
            ISlot377PickBonusConverter bonusGameProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _payTableProvider = payTableProvider;
            _progressStateProvider = progressStateProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
            _bonusGameProvider = bonusGameProvider;
        }

        public Slot377MaasStartGameModel ConvertObject(Slot377MaasStartGameResponse obj)
        {
            var model = new Slot377MaasStartGameModel();

            Map(obj, model);

            return model;
        }

        public void Map(Slot377MaasStartGameResponse source, Slot377MaasStartGameModel target)
        {
            // Route and Bets are dereferenced directly, so both must be present.
            target.NextRoute = source.Route.Next;
            // Each bet key is parsed as a long, so keys must be numeric strings; a non-numeric key
            // throws FormatException. The collection's order becomes the order of bet ids in the
            // reply.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // Null when HigherMaxBet is false, which keeps the DYNAMIC_MAX_BETS feature out of the
            // reply.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new() { OriginalMaxBet = source.Bets.OriginalMaxBet } : null;
            target.LastBet = source.Bets.LastBet;

            // Without a typed bet, TypedBet keeps its default and the response provider skips
            // typedBetValue.
            if (source.Bet is not null)
            {
                target.TypedBet = source.Bet;
            }

            // When UserStatus is absent, the model keeps its existing balance value.
            if (source.UserStatus is not null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }

            // Reels are used as returned, without the transpose the spin route applies.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);
            target.FreeSpins = source.FreeSpins;
            // FreeSpins is dereferenced here, so a response without it throws
            // NullReferenceException.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // A missing accumulated win becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.Jackpots = source.Jackpots;

            if (source.Progressions is not null)
            {
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            }

            // The communal-jackpot bonus is converted unconditionally, so the provider receives
            // null when the response has none.
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);

            // Without a pick-bonus game, PickBonusGame keeps the model's default, and the
            // converter, which dereferences its argument, is not called.
            if (source.PickBonusGame != null)
                target.PickBonusGame = _bonusGameProvider.Convert(source.PickBonusGame);
        }
    }
}
