/*
 * Scene-backed UI control that is itself a reel anticipator. Starting anticipation sends the
 * "show" event to the background node's state machine, and ending it sends "default". The
 * background node is resolved in `InitializeComponents`, so that must have run before either call.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot367.Anticipation.UI
{
    [SceneResource("game367/slot/anticipators/scene.object")]
    [NotUniquePerMoment(3)]
    public class Slot367AnticipatorUiControl : UiControl, IReelAnticipator
    {
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
        }
        
        protected ControlNode _anticipator_bg_0_1;
        
        public Slot367AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void StartAnticipation()
        {
            AnticipatorBg01_Show();
        }

        public void EndAnticipation()
        {
            AnticipatorBg01_Default();
        }

        public void AnticipatorBg01_Default()
        {
            _anticipator_bg_0_1.StateMachine.SendEvent(States.Default);
        }

        public void AnticipatorBg01_Show()
        {
            _anticipator_bg_0_1.StateMachine.SendEvent(States.Show);
        }

        protected override void InitializeComponents()
        {
            // `StartAnticipation` and `EndAnticipation` both use this node, so it has to be found
            // here first.
            _anticipator_bg_0_1 = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
            base.InitializeComponents();
        }
    }
}
