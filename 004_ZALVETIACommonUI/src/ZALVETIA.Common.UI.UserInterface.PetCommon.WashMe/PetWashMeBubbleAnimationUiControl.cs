/*
 * Wraps the bubbles scene as a UI control. Its only behaviour is switching the bubbles container
 * between off, show and hide by sending string events to that container's state machine.
 * InitializeComponents resolves the container and a chain of holders nested under it. The three
 * event methods need it to have run, because before that the field is null.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
    [DynamicSceneResource(
        "{Anim_Pet/WashMe}/sceneBubbles.object",
        AsyncStates.Immediately)]
    public class PetWashMeBubbleAnimationUiControl : UiControl
    {
        public static class States
        {
            public const string Off = "off";
            public const string ShowBubbles = "show_bubbles";
            public const string HideBubbles = "hide_bubbles";
        }

        // components
        protected ControlNode _bubblesContainer;
        protected RenderStatesNode _bubbles_screen;
        protected ContainerNode _machineBubblesHolder;
        protected ContainerNode _machinebubbles;

        public PetWashMeBubbleAnimationUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        // BubblesContainer
        public void BubblesContainer_Off()
        {
            _bubblesContainer.StateMachine.SendEvent("off");
        }
        public void BubblesContainer_ShowBubbles()
        {
            _bubblesContainer.StateMachine.SendEvent("show_bubbles");
        }
        public void BubblesContainer_HideBubbles()
        {
            _bubblesContainer.StateMachine.SendEvent("hide_bubbles");
        }

        protected override void InitializeComponents()
        {
            _bubblesContainer = _sceneObject.FindById<ControlNode>("bubblesContainer");
            _bubbles_screen = _bubblesContainer.FindById<RenderStatesNode>("bubbles_screen");
            // Each lookup starts from the node found on the line before, so the chain
            // bubblesContainer, bubbles_screen, machineBubblesHolder, machinebubbles must stay in
            // this order.
            _machineBubblesHolder = _bubbles_screen.FindById<ContainerNode>("machineBubblesHolder");
            _machinebubbles = _machineBubblesHolder.FindById<ContainerNode>("machinebubbles");

            base.InitializeComponents();
        }
    }
}
