using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot333.Respins.Workers;
using Monosyne;
using Slots.Common;
using Slots.Common.StagesBase;

// 326's re-spin transitions: the work of each is that of its 333 sibling's worker (333 repeats 326's re-spins with
// workers), on the transition 333 runs it on.
namespace TelmeRia.Slot.Slot.Slot326.Transitions
{
    // Stop -> BeginRespins: the start popup, then the re-spins start.
    public class Slot326BeginRespinTransitionController : WorkerTransitionController
    {
        public Slot326BeginRespinTransitionController(IStageHolder stage, IRespinController controller,
            ISlot326ReSpinPopupController popup, IFramePulse framePulse)
            : base(new Slot333BeginRespinTransitionControllerWorker(stage, controller, popup, framePulse), stage,
                TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins"))
        {
        }
    }

    // Bonus -> BeginRespins: the footer busy, the start popup, then the re-spins start.
    public class Slot326BonusBeginRespinTransitionController : WorkerTransitionController
    {
        public Slot326BonusBeginRespinTransitionController(IStageHolder stage, IRespinController controller,
            ISlot326ReSpinPopupController popup, ISpinStopFooter footer, IFramePulse framePulse)
            : base(new Slot333BonusBeginRespinTransitionControllerWorker(controller, popup, footer, framePulse), stage,
                TransitionIndex.FromType<BonusToBeginRespins<SpinResponse>>("Bonus", "BeginRespins"))
        {
        }
    }

    // Stop -> EndOfRespins: the full board popup, the chips collected, the end popup, the re-spins end and their win paid.
    public class Slot326EndReSpinTransitionController : WorkerTransitionController
    {
        public Slot326EndReSpinTransitionController(IStageHolder stage, IConditionProvider conditionProvider,
            IRespinController controller, ISlot326ReSpinPopupController popup, ISlot326StickyIconsController sticky,
            IResponseProvider<SpinResponse> responseProvider, IEventPublisher publisher, ISpinStopFooter footer)
            : base(new Slot333EndReSpinTransitionControllerControllerWorker(conditionProvider, controller, popup, sticky,
                    responseProvider, publisher, footer), stage,
                TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins"))
        {
        }
    }

    // InitGame -> RespinsRecovery: the slot switched to its re-spins mode and the re-spins restored.
    public class Slot326RestoreReSpinsTransitionController : WorkerTransitionController
    {
        public Slot326RestoreReSpinsTransitionController(IStageHolder stage, IRespinController controller,
            ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config)
            : base(new Slot333RestoreReSpinsTransitionControllerWorker(controller, switcher, config), stage,
                TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>("InitGame", "RespinsRecovery"))
        {
        }
    }

    // BeginRespins -> Respins: the slot switched to its re-spins mode (a guess: 333 has no worker on this transition).
    public class Slot326RespinTransitionController : WorkerTransitionController
    {
        public Slot326RespinTransitionController(IStageHolder stage, ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config)
            : base(new Slot326SwitchToReSpinsWorker(switcher, config), stage,
                TransitionIndex.FromType<BeginRespinsToRespins<SpinResponse>>("BeginRespins", "Respins"))
        {
        }
    }

    internal class Slot326SwitchToReSpinsWorker : TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker
    {
        private readonly ISlotSwitcher _switcher;
        private readonly ISlotSwitcherModesEngineConfig _config;

        public Slot326SwitchToReSpinsWorker(ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config)
        {
            _switcher = switcher;
            _config = config;
        }

        public System.Threading.Tasks.Task DoWorkAsync(System.Threading.CancellationToken token) =>
            _switcher.SwitchAsync(_config.RespinSlotMode, token);
    }
}
