/*
 * Scene control for one reel's anticipation highlight, loaded from its scene resource. Starting
 * anticipation sends the show event to the background node's state machine, and ending it sends
 * the default event.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot354.Anticipation.UI
{
    [SceneResource("game354/slot/anticipators/scene.object")]
    [NotUniquePerMoment]
    public class Slot354AnticipatorUiControl : UiControl, IReelAnticipator
    {
        #region States

        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
        }

        #endregion
        
        #region ControlNodes

        protected ControlNode _anticipator_bg_0_1;

        #endregion

        public Slot354AnticipatorUiControl(AbstractNode rootNode) : base(rootNode) { }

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
            // StartAnticipation and EndAnticipation use this node, so InitializeComponents has to
            // run before either is called. The node is looked up before the base initialization
            // runs.
            _anticipator_bg_0_1 = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
            base.InitializeComponents();
        }
    }
}
