/*
 * A scene-loaded overlay that also acts as an IReelAnticipator. Starting and ending anticipation
 * send the "show" and "default" events to the state machine of its "anticipators" child node.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot355.Anticipation
{
    [NotUniquePerMoment(5)]
    [SceneResource("game355/slot/anticipators/scene.object", default(AsyncStates))]
    public class Slot355AnticipatorUiControl :  UiControl, Shared.Slot.Anticipation.IReelAnticipator
    {
        protected ControlNode _anticipators;

        public Slot355AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void StartAnticipation() => Anticipators_Show();

        public void EndAnticipation() => Anticipators_Default();

        public void Anticipators_Default() => _anticipators.StateMachine.SendEvent(States.Default);

        public void Anticipators_Show() => _anticipators.StateMachine.SendEvent(States.Show);

        protected override void InitializeComponents()
        {
            // The node is found before base initialization runs. Start or end calls made before
            // InitializeComponents would throw on the null field.
            _anticipators = _sceneObject.FindById<ControlNode>("anticipators");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
        }
    }
}
