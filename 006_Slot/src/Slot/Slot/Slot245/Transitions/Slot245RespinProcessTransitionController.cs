/*
 * Builds the action for each ordinary respin's MakeRequest to Stop transition: the reels stop
 * first, then the fallen-icons controller processes what landed.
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
    public class Slot245RespinProcessTransitionController : TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.TransitionControllerBase
    {
        private readonly Slot245FallenIconsController _iconsController;
        private readonly IStageHolder _stageHolder;

        private readonly TelmeRia.Slot.Actions.ISlotActionProvider _stopActionProvider;

        public Slot245RespinProcessTransitionController(
            Slot245FallenIconsController iconsController,
            IStageHolder stageHolder,
            TelmeRia.Slot.Actions.ISlotActionProvider stopActionProvider)
        {
            _iconsController = iconsController;
            _stageHolder = stageHolder;
            _stopActionProvider = stopActionProvider;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // Taken from the current stage when the action is built, so the icon processing step
            // receives that stage's cancellation token.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // Sequenced so icon processing never starts before the stop action completes. No win
            // lines or popups run here, unlike the begin and end transitions.
            return new SequenceInterval(_stopActionProvider.GetAction(), new LazyTaskAction(_iconsController.ProcessAsync, token));
        }

        protected override TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex GetTransitionIndex()
            => TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<MakeRequestToStopRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop");
    }
}
