/*
 * Builds the action for the Stop to EndOfRespins transition: the standard win-line presentation,
 * then the configured pause, then the end-of-re-spins popup, in that order. Only the popup step
 * gets a cancellation token, taken from the current stage.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot268.TransitionControllers
{
    /// <summary>From the last re-spin's stop to the re-spins' end: its win lines, the config's delay, the end popup.</summary>
    public class Slot268StopEndReSpinsTransitionController : TransitionControllerBase
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IStageHolder _stageHolder;
        private readonly IReSpinsPopupController _reSpinsPopupController;
        private readonly ISlot268ReSpinsConfig _config;

        public Slot268StopEndReSpinsTransitionController(WinLineActionFactory actionFactory, IStageHolder stageHolder,
            IReSpinsPopupController reSpinsPopupController, ISlot268ReSpinsConfig config)
        {
            _actionFactory = actionFactory;
            _stageHolder = stageHolder;
            _reSpinsPopupController = reSpinsPopupController;
            _config = config;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The stage's token is read now, while the action is built, so the popup step uses the
            // stage that was current at build time, not the one current when the popup opens.
            return new SequenceInterval(
                _actionFactory.Create(WinLineActionType.Standard),
                new DelayAction(_config.DelayBeforeEndReSpinsPopup),
                new LazyTaskAction(_reSpinsPopupController.ShowEndPopupAsync, _stageHolder.CurrentStage.StageCancellationToken));
        }

        /// <summary>
        /// Ties this action to the StopToEndRespins transition between the "Stop" and
        /// "EndOfRespins" states.
        /// </summary>
        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins");
        }
    }
}
