/*
 * Wraps the transitionAnimation scene resource. InitializeComponents finds the transitionAnimation
 * root and seven child nodes inside it, and each public method sends one named event to one node's
 * state machine. The events are default, animation and animation_repeat; the root gets only
 * default and animation_repeat, while the two dust layers and the nodes retriever, beagle, husky,
 * pug and yorkie each get all three. Every call is a synchronous SendEvent, so nothing here waits
 * for an animation to finish, and callers sequence the nodes by calling the methods they need in
 * turn.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus291
{
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using global::Monosyne.Fsm;

    /////<summary>Layout: transitionAnimation</summary>
    [DynamicSceneResource("SlotBonuses/Bonus{291}/transitionAnimation.object")]
    public class Bonus291TransitionAnimationUiControl : UiControl
    {
        /// <summary>
        /// Event names matching the literals sent below; the methods do not read these constants.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string AnimationRepeat = "animation_repeat";
            public const string Animation = "animation";
        }

        /// <summary>
        /// Root state machine of the layout; the other seven nodes are children looked up inside
        /// it.
        /// </summary>
        protected ControlNode _transitionAnimation;
        protected ControlNode _dust_back;
        protected ControlNode _retriever;
        protected ControlNode _beagle;
        protected ControlNode _husky;
        protected ControlNode _pug;
        protected ControlNode _yorkie;
        protected ControlNode _dust_front;

        /// <summary>
        /// Takes an AbstractNode, unlike the two popup controls, which take a ContainerNode.
        /// </summary>
        public Bonus291TransitionAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void TransitionAnimation_Default() => _transitionAnimation.StateMachine.SendEvent("default");

        public void TransitionAnimation_AnimationRepeat() => _transitionAnimation.StateMachine.SendEvent("animation_repeat");

        /// <summary>
        /// Each dust and animal node has its own state machine, so sending animation to one leaves
        /// the others in their current state.
        /// </summary>
        public void DustBack_Default() => _dust_back.StateMachine.SendEvent("default");

        public void DustBack_Animation() => _dust_back.StateMachine.SendEvent("animation");

        public void DustBack_AnimationRepeat() => _dust_back.StateMachine.SendEvent("animation_repeat");

        public void Retriever_Default() => _retriever.StateMachine.SendEvent("default");

        public void Retriever_Animation() => _retriever.StateMachine.SendEvent("animation");

        public void Retriever_AnimationRepeat() => _retriever.StateMachine.SendEvent("animation_repeat");

        public void Beagle_Default() => _beagle.StateMachine.SendEvent("default");

        public void Beagle_Animation() => _beagle.StateMachine.SendEvent("animation");

        public void Beagle_AnimationRepeat() => _beagle.StateMachine.SendEvent("animation_repeat");

        public void Husky_Default() => _husky.StateMachine.SendEvent("default");

        public void Husky_Animation() => _husky.StateMachine.SendEvent("animation");

        public void Husky_AnimationRepeat() => _husky.StateMachine.SendEvent("animation_repeat");

        public void Pug_Default() => _pug.StateMachine.SendEvent("default");

        public void Pug_Animation() => _pug.StateMachine.SendEvent("animation");

        public void Pug_AnimationRepeat() => _pug.StateMachine.SendEvent("animation_repeat");

        public void Yorkie_Default() => _yorkie.StateMachine.SendEvent("default");

        public void Yorkie_Animation() => _yorkie.StateMachine.SendEvent("animation");

        public void Yorkie_AnimationRepeat() => _yorkie.StateMachine.SendEvent("animation_repeat");

        public void DustFront_Default() => _dust_front.StateMachine.SendEvent("default");

        public void DustFront_Animation() => _dust_front.StateMachine.SendEvent("animation");

        public void DustFront_AnimationRepeat() => _dust_front.StateMachine.SendEvent("animation_repeat");

        /// <summary>
        /// _transitionAnimation must be assigned first, since every later lookup searches inside
        /// it; base.InitializeComponents follows once all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _transitionAnimation = _sceneObject.FindById<ControlNode>("transitionAnimation");
            _dust_back = _transitionAnimation.FindById<ControlNode>("dust_back");
            _retriever = _transitionAnimation.FindById<ControlNode>("retriever");
            _beagle = _transitionAnimation.FindById<ControlNode>("beagle");
            _husky = _transitionAnimation.FindById<ControlNode>("husky");
            _pug = _transitionAnimation.FindById<ControlNode>("pug");
            _yorkie = _transitionAnimation.FindById<ControlNode>("yorkie");
            _dust_front = _transitionAnimation.FindById<ControlNode>("dust_front");

            base.InitializeComponents();
        }
    }
}
