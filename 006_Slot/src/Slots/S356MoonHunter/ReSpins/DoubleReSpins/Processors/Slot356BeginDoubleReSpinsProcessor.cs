/*
 * Starts the double respins feature after the triggering spin has stopped. It plays the win
 * animation, extends the current response's view reels, resets and updates the counters, and then
 * starts the start popup and the bonus reel facade together. While the facade task runs, it plays
 * the dragon animation, sets the footer, cash icons, slot mode, jackpot panel, reel icons and
 * music for respins. It waits for the facade to finish only after all of that, then shows the
 * response's respin count on the counter.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.GroupedCashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    internal class Slot356BeginDoubleReSpinsProcessor : IBeginReSpinsProcessor
    {
        /// <summary>
        /// Handed to ExtendGameFields when ProcessAsync replaces the current response's view reels.
        /// </summary>
        private const int ViewReelsMultiplier = 2;

        /// <summary>
        /// Runs the bonus reel sequence; its task runs alongside the popup and dragon animation in
        /// ProcessAsync.
        /// </summary>
        private readonly ISlot356DoubleRsControllerFacade _doubleRsControllerFacade;
        private readonly Slot356ScatWinAnimationController _winAnimationController;
        private readonly Slot305GameMusicController _musicController;
        private readonly Slot356BonusReelCounterAggregationController _counterAggregationController;
        private readonly Slot356DoubleCounterUiController _counterUiController;
        private readonly GameFeatureManager _gameFeatureManager;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356RsReelEnginesController _reelEnginesController;
        private readonly IGroupedCashIconsControllerProvider _groupedCashIconsControllerProvider;
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly Slot356DragonAnimationController _animationController;
        /// <summary>
        /// Looked up once by the key "IsFreeSpinsActive"; each IsSatisfied call in ProcessAsync
        /// reads it at that moment.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        public string ReSpinsType { get; }


        public Slot356BeginDoubleReSpinsProcessor(string reSpinsType,
            ISlot356DoubleRsControllerFacade doubleRsControllerFacade,
            Slot356ScatWinAnimationController winAnimationController,
            Slot305GameMusicController musicController,
            IConditionProvider conditionProvider,
            Slot356BonusReelCounterAggregationController counterAggregationController,
            Slot356DoubleCounterUiController counterUiController,
            GameFeatureManager gameFeatureManager,
            IActiveJackpotPanelController jackpotPanel,
            IResponseProvider<SpinResponse> responseProvider,
            Slot356RsReelEnginesController reelEnginesController,
            IGroupedCashIconsControllerProvider groupedCashIconsControllerProvider,
            ISpinStopFooter footer,
            IEventAggregator eventAggregator,
            Slot356SlotSwitcherConfig switcherConfig,
            ISlotSwitcherControllerWithModes slotSwitcher,
            IReSpinsStartPopupController startPopupController,
            Slot356DragonAnimationController animationController)
        {
            _doubleRsControllerFacade = doubleRsControllerFacade;
            _winAnimationController = winAnimationController;
            _musicController = musicController;
            _counterAggregationController = counterAggregationController;
            _counterUiController = counterUiController;
            _gameFeatureManager = gameFeatureManager;
            _jackpotPanel = jackpotPanel;
            _responseProvider = responseProvider;
            _reelEnginesController = reelEnginesController;
            _groupedCashIconsControllerProvider = groupedCashIconsControllerProvider;
            _footer = footer;
            _eventAggregator = eventAggregator;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _startPopupController = startPopupController;
            _animationController = animationController;

            ReSpinsType = reSpinsType;
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // The footer is put in its busy-stop state before anything else, so it stays there
            // while the awaited win animation plays.
            _footer.ToBusyStop();
            await _winAnimationController.PlayWinAnimation(token);
            // The result is assigned back onto the same Current response object, so the facade
            // task started below reads the extended reels whenever it reads them from that
            // response.
            _responseProvider.Current.ViewReels =
                _responseProvider.Current.ViewReels.ExtendGameFields(ViewReelsMultiplier);

            // This is the first explicit cancellation check. A cancel during the win animation
            // stops the flow here, before any message, music or counter change.
            token.ThrowIfCancellationRequested();

            // Not awaited, so the flow goes on without waiting for handlers of the Start message.
            _eventAggregator.SendMessageAsync<Start>();
            _musicController.StopAllMusicWithFade();
            // The counter UI is reset before UpdateCounter, so the update starts from a cleared
            // state.
            _counterAggregationController.ResetUi();
            _counterAggregationController.UpdateCounter();

            // The popup task and the facade task are both started before either is awaited, so the
            // bonus reel run overlaps the popup and the dragon animation.
            var startPopupTask = _startPopupController.ShowPopupAsync(token).WithCancellation(token);

            var spinBonusReelTask = _doubleRsControllerFacade.ExecuteAsync(token).WithCancellation(token);

            // The dragon animation is shown only after the start popup completes; Default is
            // applied once ShowAsync returns.
            await startPopupTask;
            await _animationController.ShowAsync(token).WithCancellation(token);
            _animationController.Default();
            // In free spins the footer leaves free spin mode; otherwise the footer's shown win is
            // reset.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.SetFreeSpinMode(false);
            }
            else
            {
                _footer.ResetWin();
            }

            // Cash icons tagged "RsCashIcons" take the current feature value as their bet before
            // the slot switches to the double respins mode.
            _groupedCashIconsControllerProvider.GetControllerByTag("RsCashIcons")
                .UpdateBet(_gameFeatureManager.FeatureValue);
            _slotSwitcher.SwitchToReSpins(_switcherConfig.DoubleReSpinsSlotMode);
            _jackpotPanel.EnablePanel("DoubleReSpins");

            // The footer switches from busy-stop to busy-spin and enters respin mode before the
            // respin music starts.
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _reelEnginesController.SetEmptyIconForDoubleRsEngines();
            _musicController.PlayReSpinsMusic();
            // The facade task is awaited last. The counter is set only after the task ends, from
            // the response's ReSpinCount (a count of 3 shows "3").
            await spinBonusReelTask.WithCancellation(token);
            await _counterUiController.SetValueAsync(_responseProvider.Current.ReSpinCount.ToString(), token);
        }
    }
}
