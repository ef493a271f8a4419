/*
 * Wraps a pet background scene whose "background" node is driven by a state machine. Show puts it
 * into the repeating idle state. The other public methods each send one named event from States to
 * that node. InitializeComponents must have located the node before any of these methods are
 * called.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [DynamicSceneResource("{PetCommon/Background}/background.object")]
    public class PetBackgroundUiControl : UiControl
    {
        protected ControlNode _background;

        public static class States
        {
            public const string Default = "default";
            public const string Idle = "idle";
            public const string IdleRepeat = "idle_repeat";
        }

        public PetBackgroundUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            Background_IdleRepeat();
        }

        public void Background_Default()
        {
            _background.StateMachine.SendEvent(States.Default);
        }

        public void Background_Idle()
        {
            _background.StateMachine.SendEvent(States.Idle);
        }

        public void Background_IdleRepeat()
        {
            _background.StateMachine.SendEvent(States.IdleRepeat);
        }

        protected override void InitializeComponents()
        {
            // Every state method reads _background, so it has to be assigned here before they are
            // used.
            _background = _sceneObject.FindById<ControlNode>("background");
            base.InitializeComponents();
        }
    }
}
