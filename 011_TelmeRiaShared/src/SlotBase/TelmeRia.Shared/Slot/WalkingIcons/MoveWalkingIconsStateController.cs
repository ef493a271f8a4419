/*
 * Supplies the enter action of the "MoveWalkingIcons" state. The action is a LazyTaskAction around
 * the walking icons controller's MoveIconsAsync, tied to the current stage's cancellation token.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    /// <summary>On entering the "MoveWalkingIcons" state the walking icons move one step, while the reels wait.</summary>
    public class MoveWalkingIconsStateController : StateMachineStateControllerBase
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "MoveWalkingIcons";

        public MoveWalkingIconsStateController(IWalkingIconsController iconsController, IStageHolder stageHolder)
        {
            _iconsController = iconsController;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // MoveIconsAsync is passed as a method group and is not started here. The current
            // stage is read each time this method is called, so the action gets the token of that
            // stage.
            return new LazyTaskAction(_iconsController.MoveIconsAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
