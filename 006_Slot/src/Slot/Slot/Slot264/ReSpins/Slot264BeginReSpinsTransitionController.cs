/*
 * Builds the animated hand-over from a finished spin into respins mode. Built once per transition,
 * it runs these steps in series: stop the reels, play win animations, post the win to the footer,
 * show win lines, leave free-spin mode, and await the start popup. It then stops animations on the
 * active engines, switches to the respin engines while seeding their reels, and loads and shows
 * sticky icons. Last come the respin counter and the sticky start animation. Win amounts, respin
 * count and the cancellation token are read from the current response and stage when the action is
 * built, not when each step runs.
 */
using System.Linq;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels;
using TelmeRia.Slot.Slot.Slot264.StickyIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot264.ReSpins
{
    internal class Slot264BeginReSpinsTransitionController : TransitionControllerBase
    {
        private readonly IReSpinsPopupController _reSpinsPopup;

        private readonly ISlotActionProvider _stopActionProvider;

        private readonly ISlotActionProvider _winLinesActionProvider;

        private readonly ISlot137RespinCounterPanel _counterPanel;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IStageHolder _stageHolder;

        private readonly ISlotSwitcherController _switcher;

        private readonly ISlot264StickyController _stickyController;

        private readonly ISlot262RandomReelsProvider _randomReelProvider;

        private readonly ISpinStopFooter _spinStopFooter;

        private readonly IMultiReelEngine _multiReelEngines;

        private readonly IIconsAnimationController _iconsAnimationController;

        /// <summary>
        /// True when the current response carries any free spins; the win amount shown in the
        /// footer depends on it.
        /// </summary>
        private bool IsFreeSpinsActive => _responseProvider.Current.FreeSpins.Count > 0;

        public Slot264BeginReSpinsTransitionController(
            ISlotSwitcherController switcher,
            IReSpinsPopupController reSpinsPopup,
            ISlotActionProvider stopActionProvider,
            Slot264WinLinesActionProvider winLinesActionProvider,
            ISlot137RespinCounterPanel counterPanel,
            IResponseProvider<SpinResponse> responseProvider,
            IStageHolder stageHolder,
            ISlot264StickyController stickyController,
            ISpinStopFooter spinStopFooter,
            IIconsAnimationController iconsAnimationController,
            IMultiReelEngine multiReelEngines,
            ISlot262RandomReelsProvider randomReelProvider
        )
        {
            _switcher = switcher;
            _reSpinsPopup = reSpinsPopup;
            _stopActionProvider = stopActionProvider;
            _winLinesActionProvider = winLinesActionProvider;
            _counterPanel = counterPanel;
            _responseProvider = responseProvider;
            _stageHolder = stageHolder;
            _stickyController = stickyController;
            _randomReelProvider = randomReelProvider;
            _spinStopFooter = spinStopFooter;
            _multiReelEngines = multiReelEngines;
            _iconsAnimationController = iconsAnimationController;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // One stage token serves both async steps, so cancelling the stage ends either the
            // sticky load or the popup wait.
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;

            // With free spins, the accumulated free-spin amount is shown instead of this spin's
            // win; for example, 3 free spins left and a FreeSpinsAmount of 1200 give 1200 even if
            // WinAmount is 50.
            var totalWinAmount =
                IsFreeSpinsActive ? _responseProvider.Current.FreeSpinsAmount : _responseProvider.Current.WinAmount;

            var setFreeSpinModeAction = new FuncIntervalAction(() =>
            {
                _spinStopFooter.SetFreeSpinMode(false);
            });
            
            var switchToRespinsAction = new FuncIntervalAction(_switcher.SwitchToReSpins);
            var setRandomReelsAcrion = new FuncIntervalAction(_randomReelProvider.SetInitialRespinReels);
            // The mode switch and the initial respin reel seeding run side by side, so the new
            // engines show seeded reels as soon as they appear.
            var switchToRespinsWithRandomReels = new ParallelInterval(switchToRespinsAction, setRandomReelsAcrion);

            // The token passed in by the action is ignored here; cancellation comes only from the
            // stage token given as the second argument.
            var loadStickyIconsAction = new LazyTaskAction((t) => _stickyController.LoadAllStickyIcons(),
                cancellationToken);

            var showStickyIconsAction = new FuncIntervalAction(() => _stickyController.ShowAllStickyIcons());

            return new SeriesAction(
                _stopActionProvider.GetAction(), // Stop current reels
                new OnceFactoredLazyAction(_iconsAnimationController
                    .GetWinAnimation), // Play win animations after reels stopped
                new FuncIntervalAction(() => _spinStopFooter.SetWin((long)totalWinAmount, 0)),
                _winLinesActionProvider.GetAction(), // Show win lines after animation ended        
                setFreeSpinModeAction,
                new LazyTaskAction((token) => _reSpinsPopup.ShowStartPopupAsync(token), cancellationToken),
                new FuncIntervalAction(() =>
                {
                    // Animations are stopped only on currently active engines, before the switch,
                    // so the regular engines do not keep animating once respin engines take over.
                    _multiReelEngines.ReelEngines
                        .Where(i => i.Active).ForEach(i => i.StopAllAnimations());
                }),
                switchToRespinsWithRandomReels, // Switch to respins mode after win animation ended
                loadStickyIconsAction, // Load sticky icons to new (respins) engines before show
                showStickyIconsAction, // Show all sticky icons
                _counterPanel.GetShowAction(_responseProvider.Current.ReSpinCount),
                new OnceFactoredLazyAction(_stickyController.GetStartAnimation) // Sticky icons start animation after
            );
        }

        /// <summary>
        /// Ties this controller to the transition keyed by the begin-respins request type and the
        /// "MakeRequest" and "Stop" names.
        /// </summary>
        protected override TransitionIndex GetTransitionIndex() =>
            TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop");
    }
}
