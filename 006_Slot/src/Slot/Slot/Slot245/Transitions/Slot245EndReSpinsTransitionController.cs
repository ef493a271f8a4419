/*
 * Builds the sequence for the Stop to EndOfRespins transition. The fallen-icons controller
 * processes the last result and the respins end popup is shown. Then icon cleanup and the switch
 * back to the regular slot mode run together.
 */
using Autofac;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Slot.Slot.Slot245.SlotSwitcher;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot245.Transitions
{
    public class Slot245EndReSpinsTransitionController : TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.TransitionControllerBase
    {
        private readonly TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController _switcher;
        private readonly IReSpinsPopupController _reSpins;
        private readonly Slot245FallenIconsController _iconsController;
        private readonly IStageHolder _stageHolder;

        public Slot245EndReSpinsTransitionController(
            TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController switcher,
            IReSpinsPopupController reSpins,
            Slot245FallenIconsController iconsController,
            IStageHolder stageHolder)
        {
            _switcher = switcher;
            _reSpins = reSpins;
            _iconsController = iconsController;
            _stageHolder = stageHolder;
        }
        
        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // Read at build time, so both task steps use the cancellation token of the stage that
            // is current when the action is created.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            return new SequenceInterval(new LazyTaskAction(_iconsController.ProcessAsync, token),
              new LazyTaskAction(_reSpins.ShowEndPopupAsync, token),
              new ParallelInterval(new FuncIntervalAction(_iconsController.Release),
                  new FuncIntervalAction(_switcher.SwitchToRegular))
              );
        }

        protected override TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex GetTransitionIndex()
            => TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<StopToEndRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Stop", "EndOfRespins");
    }
}
