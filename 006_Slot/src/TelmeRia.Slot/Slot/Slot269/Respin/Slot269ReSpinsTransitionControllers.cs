using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Sticky;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

// 269's re-spin transitions, on the transitions 253's (Slot253BeginReSpinsTransitionController ...) and 326's (333's
// workers, which take 269's IRespinController) play theirs on; the work of each is that of the 269 controllers the
// module registers. Which transition each name stands on is a guess: the sources do not hold these classes.
namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    // MakeRequest -> Stop, on a spin that begins the re-spins: the reels stop (the regular spin's stop, which the module
    // registers as the action provider) and the win of the spin is shown.
    public class Slot269BeginReSpinsTransitionController : TransitionControllerBase
    {
        private readonly ISlotActionProvider _stopAction;
        private readonly ISlot253WinUpdater _updater;

        public Slot269BeginReSpinsTransitionController(ISlotActionProvider stopAction, ISlot253WinUpdater updater)
        {
            _stopAction = stopAction;
            _updater = updater;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new SequenceInterval(
                _stopAction.GetAction(),
                new FuncIntervalAction(_updater.UpdateWin));
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop");
        }
    }

    // Stop -> BeginRespins: the start popup, the re-spins start (the slot switched to its re-spins mode, the chips
    // stuck, the counter shown), then the fireworks on the reels explode, as 280's Vegas fireworks re-spins begin.
    public class Slot269ReSpinsTransitionController : TransitionControllerBase
    {
        private readonly IStageHolder _stage;
        private readonly IRespinController _controller;
        private readonly ISlot269RespinPopupController _popup;
        private readonly ISlot269FireworksController _fireworks;

        public Slot269ReSpinsTransitionController(IStageHolder stage, IRespinController controller,
            ISlot269RespinPopupController popup, ISlot269FireworksController fireworks)
        {
            _stage = stage;
            _popup = popup;
            _fireworks = fireworks;
            _controller = controller;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new LazyTaskAction(async token =>
            {
                await _popup.ShowStartPopupAsync(token);
                _controller.StartRespins();
                await _fireworks.ShowExplosionsAsync(token);
            }, _stage.CurrentStage.StageCancellationToken);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins");
        }
    }

    // Stop -> EndOfRespins: the stuck chips pay, the end popup, then the re-spins end (the win shown, the chips let go,
    // the slot back in its regular mode), as 253's end of re-spins does.
    public class Slot269EndReSpinsTransitionController : TransitionControllerBase
    {
        private readonly IStageHolder _stage;
        private readonly IRespinController _controller;
        private readonly IStickyIconsController _sticky;
        private readonly ISlot269RespinPopupController _popup;

        public Slot269EndReSpinsTransitionController(IStageHolder stage, IRespinController controller,
            IStickyIconsController sticky, ISlot269RespinPopupController popup)
        {
            _stage = stage;
            _popup = popup;
            _sticky = sticky;
            _controller = controller;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new SequenceInterval(
                _sticky.GetWinAction(),
                new LazyTaskAction(token => _popup.ShowFinishPopupAsync(token), _stage.CurrentStage.StageCancellationToken),
                new FuncIntervalAction(_controller.EndRespin));
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins");
        }
    }

    // InitGame -> RespinsRecovery (and, through a ReferenceTransitionController, FreeSpinRecovery -> RespinsRecovery):
    // the slot switched to its re-spins mode and the re-spins restored, as 333's restore worker does.
    public class Slot269RestoreRespinsTransitionController : TransitionControllerBase
    {
        private readonly IStageHolder _stage;
        private readonly IRespinController _controller;
        private readonly ISlotSwitcher _switcher;
        private readonly ISlotSwitcherModesEngineConfig _config;

        public Slot269RestoreRespinsTransitionController(IStageHolder stage, IRespinController controller,
            ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config)
        {
            _stage = stage;
            _config = config;
            _switcher = switcher;
            _controller = controller;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new LazyTaskAction(async token =>
            {
                await _switcher.SwitchAsync(_config.RespinSlotMode, token);
                _controller.RestoreRespins();
            }, _stage.CurrentStage.StageCancellationToken);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>("InitGame", "RespinsRecovery");
        }
    }
}
