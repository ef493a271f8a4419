/*
 * Converts the raw Slot366 start-game response into the Slot366 start model, which the response
 * provider later turns into client data. Bets, bet selection, pay table, reels, free spins and
 * jackpot data are copied or converted on every call. Balance, progress, typed bet, the green and
 * blue respin states and the first-open flag are set only when present and otherwise keep their
 * defaults. The green and blue respin sections are converted with the same collect-scat and
 * split-scat converters that are also registered on their own.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using TelmeRia.Slot.Slot.Slot366.Providers.ReSpins;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot366.Providers.StartGame
{
    public class Slot366StartGameRouteProvider : IProvider<Slot366MaasStartGameResponse, Slot366MaasStartGameModel>
    {
        private readonly Slot366ProgressStateProvider _progressStateProvider;
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISlot336MaasPayTableProvider _payTableProvider;
        private readonly Slot366CollectScatProvider _collectScatProvider;
        private readonly Slot366SplitScatProvider _splitScatProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot366StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            ISlot336MaasPayTableProvider payTableProvider,
            Slot366ProgressStateProvider progressStateProvider,
            Slot366CollectScatProvider collectScatProvider,
            Slot366SplitScatProvider splitScatProvider,
            SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _payTableProvider = payTableProvider;
            _progressStateProvider = progressStateProvider;
            _collectScatProvider = collectScatProvider;
            _splitScatProvider = splitScatProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot366MaasStartGameModel ConvertObject(Slot366MaasStartGameResponse obj)
        {
            Slot366MaasStartGameModel target = new Slot366MaasStartGameModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot366MaasStartGameResponse source, Slot366MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Each bet key is parsed as a long in enumeration order, so a key "500" becomes 500; a
            // non-numeric key throws.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            target.DynamicMaxBet = source.Bets.HigherMaxBet == false
                ? null
                : new DynamicMaxBetModel {OriginalMaxBet = source.Bets.OriginalMaxBet};
            // BetModel is never null after this step. The explicit bet takes precedence, and
            // without one the last bet is used as a Regular bet.
            target.BetModel = source.Bet != null
                ? new TypedBetModel
                {
                    Value = source.Bet.Value,
                    BetType = source.Bet.Mode.ParseValuedEnum(BetType.Regular)
                }
                : new TypedBetModel
                {
                    Value = source.Bets.LastBet,
                    BetType = BetType.Regular
                };

            // TypedBet stays unset when there is no explicit bet, which is the case the response
            // provider checks before reading its mode.
            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }

            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);

            // The balance is copied only when positive; a missing, zero or negative balance leaves
            // the model's default.
            if (source.UserBalance?.BalanceInCoins > 0)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // Without progressions, ProgressState keeps its default, and that value is still
            // handed to the progress converter when the response is built.
            if (source.Progressions is null == false)
            {
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            }

            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.FreeSpins = source.FreeSpins;
            // FreeSpins is dereferenced here, so a free spins section is a precondition of this
            // conversion.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // A missing accumulated win becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.SocialJackpotInfo = source.SocialJackpotInfo;
            target.Jackpots = source.Jackpots;
            target.ReSpin = source.ReSpin;
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);

            if (source.GreenReSpin is null == false)
            {
                target.GreenReSpins = _collectScatProvider.ConvertObject(source.GreenReSpin);
            }

            if (source.BlueReSpin is null == false)
            {
                target.BlueReSpins = _splitScatProvider.ConvertObject(source.BlueReSpin);
            }

            if (source.FirstOpenFeature is null == false)
            {
                target.IsFirstOpen = source.FirstOpenFeature.FirstOpen;
            }

            // Without a buy-bonus section the shared default model is used; otherwise only the
            // price multiplier is copied.
            target.BuyBonusModel = source.BuyBonusFeature == null ? BuyBonusStartGameModel.Default : new BuyBonusStartGameModel {PriceMultiplier = source.BuyBonusFeature.PriceMultiplier};
        }
    }
}
