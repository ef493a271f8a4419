using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

// 269's good fortune (Slot269GoodFortuneStateMachineBehavior: MakeRequest -> GoodFortune on a spin that wins a
// feature, then GoodFortune -> Stop): the animation is loaded on the way in and played before the reels stop.
namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    // MakeRequest -> GoodFortune: the good fortune animation loaded into its holder.
    public class Slot269BeforeGoodFortuneTransitionController : TransitionControllerBase
    {
        private readonly IStageHolder _stage;
        private readonly ISlot269GoodFortuneController _controller;

        public Slot269BeforeGoodFortuneTransitionController(IStageHolder stage, ISlot269GoodFortuneController controller)
        {
            _stage = stage;
            _controller = controller;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new LazyTaskAction(token => _controller.LoadAsync(token), _stage.CurrentStage.StageCancellationToken);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("MakeRequest", "GoodFortune");
        }
    }

    // GoodFortune -> Stop on a regular spin (the module plays it on the scatter and free spin ones too): the good
    // fortune animation, then the reels stop (the regular spin's stop, the module's action provider).
    public class Slot269GoodFortuneTransition : TransitionControllerBase
    {
        private readonly ISlotActionProvider _stopAction;
        private readonly ISlot269GoodFortuneController _controller;

        public Slot269GoodFortuneTransition(ISlotActionProvider stopAction, ISlot269GoodFortuneController controller)
        {
            _stopAction = stopAction;
            _controller = controller;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new SequenceInterval(_controller.GetAnimationActions(), _stopAction.GetAction());
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("GoodFortune", "Stop");
        }
    }
}
