/*
 * Converts the raw start-game DTO into the slot's start-game model. Bets, progressions, reels, pay
 * table and social-jackpot bonus are converted by injected providers, and the rest is copied.
 * Re-spin state and scatter upgrades are converted only when the DTO carries them, and re-spin
 * counters depend on the mode id chosen first. Optional parts become null, 0 or false when
 * missing, and Slot336MaasStartGameResponseProvider turns the resulting model into a client
 * response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using Monosyne.Ext;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using JackpotMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotMessage;
using JackpotItemMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage;

namespace TelmeRia.Slot.Slot.Slot336.Providers.StartGame
{
    public class Slot336MaasStartGameRouteProvider : IProvider<Slot336MaasStartGameResponse, Slot336MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly ISlot336ScatterUpgradeProvider _scatterUpgradeProvider;
        private readonly ISlot336MaasPayTableProvider _payTableProvider;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ISlot336ReSpinCounterProvider _reSpinCounterProvider;
        private readonly ISlot336PositionsProvider _positionsProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot336MaasStartGameRouteProvider(ViewReelsProvider viewReelsProvider,
            ProgressStateProvider progressStateProvider, ISlot336ScatterUpgradeProvider scatterUpgradeProvider,
            ISlot336MaasPayTableProvider payTableProvider, ISlot336MaasReSpinProvider reSpinProvider,
            ISlot336ReSpinCounterProvider reSpinCounterProvider, ISlot336PositionsProvider positionsProvider,
            SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _progressStateProvider = progressStateProvider;
            _scatterUpgradeProvider = scatterUpgradeProvider;
            _payTableProvider = payTableProvider;
            _reSpinProvider = reSpinProvider;
            _reSpinCounterProvider = reSpinCounterProvider;
            _positionsProvider = positionsProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot336MaasStartGameModel ConvertObject(Slot336MaasStartGameResponse obj)
        {
            var model = new Slot336MaasStartGameModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot336MaasStartGameResponse source, Slot336MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            target.FreeSpins = source.FreeSpins;
            // Bet values come from the keys of the bet dictionary, parsed as long and kept in the
            // dictionary's enumeration order; a non-numeric key makes the parse throw.
            target.Bets = source.Bets.Bets.Keys.Select(x => long.Parse(x)).ToList();
            // DynamicMaxBet stays null unless the higher max bet flag is set, and the start-game
            // response provider relies on that null to skip the dynamic max-bet feature.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel()
            {
                OriginalMaxBet = source.Bets.OriginalMaxBet
            } : null;

            // When the DTO has no bet, TypedBet keeps whatever value the target model already
            // held.
            if (source.Bet is not null)
            {
                target.TypedBet = source.Bet;
            }

            target.LastBet = source.Bets.LastBet;
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // A missing accumulated win becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.Jackpots = source.Jackpots;
            target.SocialJackpot = source.SocialJackpot;
            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);
            target.Accumulations = source.Accumulations;
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);

            // The re-spin mode id must be set before the counters are converted, because the
            // counter conversion takes it as input; both steps are skipped when no re-spin modes
            // are listed, but source.ReSpin itself is read without a null check.
            if (!source.ReSpin.ReSpinModes.IsNullOrEmpty())
            {
                target.ReSpinModeId = _reSpinProvider.GetReSpinModeId(source.ReSpin.ReSpinModes);

                if (source.ReSpin.ReSpinCounters != null)
                {
                    target.ReSpinCounters = _reSpinCounterProvider.Convert(source.ReSpin.ReSpinCounters, target.ReSpinModeId);
                }
            }
            
            // The scatter upgrade and sticky icon parts are converted only when the DTO carries
            // them, so the model leaves those properties unset otherwise.
            if (source.ScatUpgrade is not null)
            {
                target.ReSpinScattersUpdateModel = _scatterUpgradeProvider.Convert(source.ScatUpgrade);
            }
            
            if (source.NewStickyIcons is not null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }

            // A missing replacement block gives icon id 0.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
            // A missing origin block counts as a re-spin that was not triggered from free spins.
            target.IsReSpinFromFreeSpin = source.ReSpinsOrigin?.ReSpinsTriggeredFromFreeSpins ?? false;

            // SocialJackpots is null when the DTO has no social jackpots block.
            target.SocialJackpots = source.SocialJackpots ?.SocialJackpotInfos;
        }
    }
}
