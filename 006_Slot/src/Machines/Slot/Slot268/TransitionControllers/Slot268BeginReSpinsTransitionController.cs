/*
 * Builds the action for the transition from the BeginRespins state to the Respins state. The
 * action is a one-step series that runs the respins start popup as a task, tied to the current
 * stage's cancellation token.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Slots.Common.StagesBase;
using TelmeRia.Core.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot268.TransitionControllers
{
    public class Slot268BeginReSpinsTransitionController : TransitionControllerBase
    {
        private readonly IStageHolder _stageHolder;
        private readonly IReSpinsPopupController _reSpinsPopupController;

        public Slot268BeginReSpinsTransitionController(IStageHolder stageHolder, IReSpinsPopupController reSpinsPopupController)
        {
            _stageHolder = stageHolder;
            _reSpinsPopupController = reSpinsPopupController;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // ShowStartPopupAsync is passed as a method group and is not called here. The
            // cancellation token, however, is read from the current stage at the moment the action
            // is built.
            return new SeriesAction(
            new LazyTaskAction(
                        this._reSpinsPopupController.ShowStartPopupAsync, 
                        this._stageHolder.CurrentStage.StageCancellationToken));
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<BeginRespinsToRespins<SpinResponse>>("BeginRespins", "Respins");
        }
    }
}
