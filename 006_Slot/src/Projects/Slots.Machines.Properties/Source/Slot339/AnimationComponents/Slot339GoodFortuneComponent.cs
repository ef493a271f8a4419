/*
 * Adds a good-fortune intro ahead of the base animation of certain stop transitions whenever the
 * inherited start check passes. Initialize builds the start and end actions and finds the scene
 * node. It then registers five make-request-to-stop transitions and subscribes to the game scene's
 * active-state change. It does not call the base Initialize.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot147;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.AnimationComponents
{
    internal class Slot339GoodFortuneComponent: Slot147GoodFortuneComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot339GoodFortuneComponent(IGameStateMachine<SpinResponse> stateMachine, int probability, int minimalWinMultiplier) : base(probability, minimalWinMultiplier)
        {
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _goodFortuneAnimationHolderNode = MachineEnvironment.SlotScene.FindById<ControlNode>("good_fortune_animation");
            _featureStartAction = new FuncIntervalAction(OnFeatureStart);
            _featureEndAction = new FuncIntervalAction(OnFeatureEnd);

            AddAnimationOnTransition(_stateMachine.GetMakeRequestToStopRegularSpin());
            AddAnimationOnTransition(_stateMachine.GetMakeRequestToStopBeginFreeSpin());
            AddAnimationOnTransition(_stateMachine.GetMakeRequestToStopBonus());
            AddAnimationOnTransition(_stateMachine.GetMakeRequestToStopScatter());
            AddAnimationOnTransition(_stateMachine.GetMakeRequestToStopBeginRespins());

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// When the intro starts, the sequence runs the feature start, the node's show animation,
        /// its hide animation, the feature end and then the base animation. Otherwise the base
        /// animation plays alone.
        /// </summary>
        protected override AbstractIntervalAction CreateAnimationActions(SpinResponse current, SpinResponse previous, AbstractIntervalAction baseAnimation)
        {
            if (!IsStartGoodFortuneAnimation(current, previous))
            {
                return baseAnimation;
            }

            return new SequenceInterval(_featureStartAction, _goodFortuneAnimationHolderNode.GetAnimation("show"),
                _goodFortuneAnimationHolderNode.GetAnimation("hide"), _featureEndAction, baseAnimation);
        }

        /// <summary>
        /// A respin starts the intro only when the base check agrees and the response has no free
        /// spins. For example, a FreeSpins.Count of 2 blocks it.
        /// </summary>
        protected override bool IsStartByReSpins(SpinResponse current, SpinResponse previous)
        {
            return base.IsStartByReSpins(current, previous) && !(current.FreeSpins.Count > 0);
        }

        /// <summary>
        /// A jackpot never starts the intro here.
        /// </summary>
        protected override bool IsStartByJackpot(SpinResponse current)
        {
            return false;
        }
    }
}
