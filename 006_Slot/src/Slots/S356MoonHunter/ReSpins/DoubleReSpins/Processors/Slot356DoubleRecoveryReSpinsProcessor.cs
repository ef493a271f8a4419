/*
 * Sets up double respins from the start-game response rather than from a spin just played. Unlike
 * the begin processor, it shows no win animation, start popup or dragon animation. It sets the
 * empty icons, switches the slot mode, and runs the bonus reel facade to completion before
 * enabling the jackpot panel. It then sets the footer, the Start message, music and counters,
 * disables the mega jackpot anticipator, and updates the cash icon bet. Last, it shows the respin
 * count from the start-game spin response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.GroupedCashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    internal class Slot356DoubleRecoveryReSpinsProcessor : IRecoveryReSpinsProcessor
    {
        private readonly ISlot356DoubleRsControllerFacade _rsControllerFacade;
        private readonly Slot356BonusReelCounterAggregationController _counterAggregationController;
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly GameFeatureManager _featureManager;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        /// <summary>
        /// Source of the spin response used in ProcessAsync instead of a current-response provider.
        /// </summary>
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot356RsReelEnginesController _reelEnginesController;
        private readonly IGroupedCashIconsControllerProvider _groupedCashIconsControllerProvider;
        private readonly Slot356DoubleCounterUiController _counterUiController;
        private readonly Slot305GameMusicController _musicController;
        /// <summary>
        /// Disabled during this flow, after the counter UI is reset and before the counter update.
        /// </summary>
        private readonly ISocialJackpotItemAnticipationController _megaJackpotAnticipator;
        public string ReSpinsType { get; }

        public Slot356DoubleRecoveryReSpinsProcessor(
            string reSpinsType,
            ISlot356DoubleRsControllerFacade rsControllerFacade,
            Slot356BonusReelCounterAggregationController counterAggregationController,
            ISpinStopFooter footer,
            IEventAggregator eventAggregator,
            Slot356SlotSwitcherConfig switcherConfig,
            ISlotSwitcherControllerWithModes slotSwitcher,
            GameFeatureManager featureManager,
            IActiveJackpotPanelController jackpotPanel,
            IStartGameResponseProvider startGameResponseProvider,
            Slot356RsReelEnginesController reelEnginesController,
            IGroupedCashIconsControllerProvider groupedCashIconsControllerProvider,
            Slot356DoubleCounterUiController counterUiController,
            Slot305GameMusicController musicController,
            ISocialJackpotItemAnticipationController megaJackpotAnticipator)
        {
            ReSpinsType = reSpinsType;
            _rsControllerFacade = rsControllerFacade;
            _counterAggregationController = counterAggregationController;
            _footer = footer;
            _eventAggregator = eventAggregator;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _featureManager = featureManager;
            _jackpotPanel = jackpotPanel;
            _startGameResponseProvider = startGameResponseProvider;
            _reelEnginesController = reelEnginesController;
            _groupedCashIconsControllerProvider = groupedCashIconsControllerProvider;
            _counterUiController = counterUiController;
            _musicController = musicController;
            _megaJackpotAnticipator = megaJackpotAnticipator;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Empty icons are set before the slot switches to double respins mode and before the
            // facade runs, which is the reverse of the begin processor's order.
            _reelEnginesController.SetEmptyIconForDoubleRsEngines();

            // Captured before the cancellation check and reused for the final counter value.
            var response = _startGameResponseProvider.Response.SpinResponse;
            token.ThrowIfCancellationRequested();

            _slotSwitcher.SwitchToReSpins(_switcherConfig.DoubleReSpinsSlotMode);
            // Awaited at once, so the jackpot panel, footer, music and counters change only after
            // the bonus reel sequence ends.
            await _rsControllerFacade.ExecuteAsync(token).WithCancellation(token);
            _jackpotPanel.EnablePanel("DoubleReSpins");

            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            // Not awaited; handlers of the Start message run without holding up the rest of the
            // setup.
            _eventAggregator.SendMessageAsync<Start>();
            _musicController.PlayReSpinsMusic();
            // ResetUi, anticipator disable and UpdateCounter run in this order, with the counter
            // updated last.
            _counterAggregationController.ResetUi();
            _megaJackpotAnticipator.Disable();
            _counterAggregationController.UpdateCounter();

            _groupedCashIconsControllerProvider.GetControllerByTag("RsCashIcons")
                .UpdateBet(_featureManager.FeatureValue);
            // The counter is taken from the start-game spin response's ReSpinCount; a count of 2
            // shows "2".
            await _counterUiController.SetValueAsync(response.ReSpinCount.ToString(), token);
        }
    }
}
