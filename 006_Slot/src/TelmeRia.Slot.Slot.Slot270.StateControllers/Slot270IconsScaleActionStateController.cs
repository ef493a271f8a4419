/*
 * Builds the enter action for the "WinLinesAction" state. The sequence first enables skipping on
 * the footer and then plays icon swaps and the multiplier swap animation. After that it shows all
 * win lines in parallel with the total win update, and finally disables skip. A skip press ends
 * only the win lines action. When the stage is already cancelled, a zero-length empty action is
 * returned instead.
 */
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270.SwapIconsFeature;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.StateControllers
{
    internal class Slot270IconsScaleActionStateController : StateMachineStateControllerBase
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly Slot270SwapIconsController _swapIconsController;
        private readonly IMultiplierIconsWinAnimationProvider _multiplierAnimationProvider;
        private readonly Slot270TotalWinAnimationComponent _totalWinComponent;
        private readonly IStageHolder _stageHolder;
        private readonly ISpinStopFooter _footer;
        /// <summary>
        /// Rebuilt on every state entry and shared with OnSkip, which ends it and clears it.
        /// </summary>
        private AbstractIntervalAction _skippableAction;

        protected override string StateName => "WinLinesAction";

        public Slot270IconsScaleActionStateController(WinLineActionFactory actionFactory,
                                                      Slot270SwapIconsController swapIconsController,
                                                      IMultiplierIconsWinAnimationProvider multiplierAnimationProvider,
                                                      Slot270TotalWinAnimationComponent totalWinComponent,
                                                      IStageHolder stageHolder,
                                                      ISpinStopFooter footer)
        {
            _actionFactory = actionFactory;
            _swapIconsController = swapIconsController;
            _multiplierAnimationProvider = multiplierAnimationProvider;
            _totalWinComponent = totalWinComponent;
            _stageHolder = stageHolder;
            _footer = footer;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // A cancelled stage gets a zero-length action, so none of the animations or footer
            // changes are created.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
                return new EmptyIntervalAction(0);

            _skippableAction = _actionFactory.Create(WinLineActionType.ShowAllWinLines);
            var swapIconsAction = _swapIconsController.GetSwapActions();
            var multiplierSwapAnimation = _multiplierAnimationProvider.GetSwapAnimation();
            var updateTotalWin = _totalWinComponent.GetUpdateTotalWinAction();

            // Wrapping the footer changes in FuncIntervalAction makes them happen when the
            // sequence reaches them, not while it is being built.
            var toSkip = new FuncIntervalAction(ToSkip);
            var disableSkip = new FuncIntervalAction(ToDisableSkip);
            return new SequenceInterval(
                toSkip,
                swapIconsAction,
                multiplierSwapAnimation,
                new ParallelInterval(
                    _skippableAction,
                    updateTotalWin),
                disableSkip
            );
        }

        /// <summary>
        /// The handler is attached before the footer switches to skip mode.
        /// </summary>
        private void ToSkip()
        {
            _footer.OnSkipPressed += OnSkip;
            _footer.ToSkip();
        }

        /// <summary>
        /// Runs after both parallel actions finish. It returns the footer to busy stop and detaches
        /// the skip handler if OnSkip has not already done so.
        /// </summary>
        private void ToDisableSkip()
        {
            _footer.DisableSkip();
            _footer.ToBusyStop();
            _footer.OnSkipPressed -= OnSkip;
        }

        /// <summary>
        /// Ends the win lines action early. The field is then cleared and the handler detached, so
        /// further presses in this entry do nothing.
        /// </summary>
        private void OnSkip()
        {
            _skippableAction?.End();
            _skippableAction = null;
            _footer.OnSkipPressed -= OnSkip;
        }
    }
}
