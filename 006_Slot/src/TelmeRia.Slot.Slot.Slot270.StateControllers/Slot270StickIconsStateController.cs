/*
 * For the "StickIcons" state, removes watermarks from the reels first and then plays the sticky
 * watermark progress upgrade, one after the other.
 */
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.Watermark;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot270.StateControllers
{
    internal class Slot270StickIconsStateController : StateMachineStateControllerBase
    {
        private readonly IStickyWatermarkController _stickyWatermarkController;
        private readonly Slot270WatermarkController _watermarkController;

        protected override string StateName => "StickIcons";


        public Slot270StickIconsStateController(IStickyWatermarkController stickyWatermarkController,
                                                Slot270WatermarkController watermarkController)
        {
            _stickyWatermarkController = stickyWatermarkController;
            _watermarkController = watermarkController;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // Wrapping the removal defers it until the series reaches this step.
            var removeWatermarksAction = new FuncIntervalAction(() => _watermarkController.RemoveWatermarksFromReels());
            // The upgrade action is created now, while the watermarks are still on the reels, but
            // it only plays after the removal step.
            var upgradeProgressAction = _stickyWatermarkController.GetUpgradeProgressAction();
            return new SeriesAction(removeWatermarksAction,  upgradeProgressAction);
        }
    }
}
