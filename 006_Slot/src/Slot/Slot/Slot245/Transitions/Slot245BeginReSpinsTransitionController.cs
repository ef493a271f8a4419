/*
 * Builds the animation sequence for the MakeRequest to Stop transition that starts respins. In
 * order, it stops the reels, plays win lines, runs the fallen-icons start animation and shows the
 * respins start popup. It then switches the scene to the respin slot mode and lets the
 * fallen-icons controller process the icons.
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
    public class Slot245BeginReSpinsTransitionController : TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.TransitionControllerBase
    {
        private readonly TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController _switcher;
        private readonly Slot245FallenIconsStartAnimationProvider _startAnimationProvider;
        private readonly IReSpinsPopupController _eventSender;
        private readonly Slot245FallenIconsController _iconsController;
        private readonly TelmeRia.Slot.Actions.ISlotActionProvider _stopActionProvider;
        private readonly TelmeRia.Slot.Actions.ISlotActionProvider _winLinesActionProvider;
        private readonly IStageHolder _stageHolder;

        public Slot245BeginReSpinsTransitionController(
            TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherController switcher,
            Slot245FallenIconsStartAnimationProvider startAnimationProvider,
            IReSpinsPopupController eventSender,
            Slot245FallenIconsController iconsController,
            TelmeRia.Slot.Actions.ISlotActionProvider stopActionProvider,
            TelmeRia.Slot.Actions.ISlotActionProvider winLinesActionProvider,
            IStageHolder stageHolder)
        {
            _switcher = switcher;
            _startAnimationProvider = startAnimationProvider;
            _eventSender = eventSender;
            _iconsController = iconsController;
            _stopActionProvider = stopActionProvider;
            _winLinesActionProvider = winLinesActionProvider;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The token is read when the action is built, so every task step is bound to the stage
            // that is current at that moment.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            return new SeriesAction(_stopActionProvider.GetAction(),
                _winLinesActionProvider.GetAction(),
                new LazyAction(_startAnimationProvider.GetAnimation),
                new LazyTaskAction(_eventSender.ShowStartPopupAsync, token),
                new FuncIntervalAction(_switcher.SwitchToReSpins),
                new LazyTaskAction(_iconsController.ProcessAsync, token));
        }

        protected override TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex GetTransitionIndex()
            => TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<MakeRequestToStopBeginRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop");
    }
}
