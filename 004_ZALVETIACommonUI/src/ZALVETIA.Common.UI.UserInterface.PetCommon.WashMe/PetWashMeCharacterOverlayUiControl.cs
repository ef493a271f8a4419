/*
 * Wraps the stars overlay scene as a UI control that starts or stops the stars animation. It sends
 * events to the starsAnimation node's state machine, found under starsHolder.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
    [DynamicSceneResource(
        "{Anim_Pet/WashMe}/stars.object",
        AsyncStates.Immediately)]
    public class PetWashMeCharacterOverlayUiControl : UiControl
    {
        public static class States
        {
            public const string StarsAnimation = "stars_animation";
            public const string Off = "off";
        }

        // components
        protected ControlNode _starsHolder;
        protected ControlNode _starsAnimation;

        public PetWashMeCharacterOverlayUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        // StarsAnimation
        public void StarsAnimation_StarsAnimation()
        {
            _starsAnimation.StateMachine.SendEvent("stars_animation");
        }
        public void StarsAnimation_Off()
        {
            _starsAnimation.StateMachine.SendEvent("off");
        }

        protected override void InitializeComponents()
        {
            _starsHolder = _sceneObject.FindById<ControlNode>("starsHolder");
            // starsAnimation is searched inside starsHolder, so starsHolder must be resolved
            // first. Both event methods throw on the null field if called before this runs.
            _starsAnimation = _starsHolder.FindById<ControlNode>("starsAnimation");

            base.InitializeComponents();
        }
    }
}
