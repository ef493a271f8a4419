/*
 * Handles entry into the StickWalkingIcons state by running the walking-icons controller's
 * CreateIconsAsync as a task action. The cancellation token is taken from the stage that is
 * current when the enter action is built.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot236.Animations;
using TelmeRia.Shared.Slot.WalkingIcons;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261FreeSpinStateController : StateMachineStateControllerBase
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "StickWalkingIcons";

        public Slot261FreeSpinStateController(IWalkingIconsController iconsController, IStageHolder stageHolder)
        {
            _iconsController = iconsController;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The method group is invoked only when the action runs, so no icons are created while
            // the action is built or queued.
            return new LazyTaskAction(_iconsController.CreateIconsAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
