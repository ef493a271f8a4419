/*
 * Builds the action that restores an interrupted respins round when the game starts, the InitGame
 * to RespinsRecovery transition. It runs the recovery controller's ProcessRecovery and switches
 * the scene to the respin slot mode. It then has the fallen-icons controller restore its icons
 * through ProcessRecoveryAsync.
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
    public class Slot245RespinsRecoveryTransitionController : TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.TransitionControllerBase
    {
        private readonly IReSpinsRecoveryController _eventSender;
        private readonly TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController _switcher;
        private readonly Slot245FallenIconsController _controller;
        private readonly IStageHolder _stageHolder;

        public Slot245RespinsRecoveryTransitionController(
            IReSpinsRecoveryController eventSender,
            TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController switcher,
            Slot245FallenIconsController controller,
            IStageHolder stageHolder)
        {
            _eventSender = eventSender;
            _switcher = switcher;
            _controller = controller;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // Read when the action is built; only the final recovery task takes it.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // Unlike the begin transition, no stop, win line or popup steps run here. The switch
            // comes before icon recovery, so the respin mode is active before that task starts.
            return new SequenceInterval(new FuncIntervalAction(_eventSender.ProcessRecovery),
                new FuncIntervalAction(_switcher.SwitchToReSpins),
                new LazyTaskAction(_controller.ProcessRecoveryAsync, token));
        }

        protected override TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex GetTransitionIndex()
            => TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<InitToRespinsRecovery<TelmeRia.Core.ReelNetAPI.SpinResponse>>("InitGame", "RespinsRecovery");
    }
}
