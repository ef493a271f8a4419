/*
 * A scene-backed anticipation overlay for one reel. StartAnticipation and EndAnticipation switch
 * the background node's state machine between the show and default states. InitializeComponents
 * must run first so that the node fields are set.
 */
using TelmeRia.Shared.Slot.Anticipation;

using Monosyne.Scene.V3;

using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

using static Monosyne.Fsm.BaseStateExtension;

namespace TelmeRia.Slot.Slot.Slot305.Anticipation.Ui
{
    [SceneResource("game305/slot/anticipators/scene.object"), NotUniquePerMoment(5)]
    public class Slot305AnticipatorUiControl : UiControl, IReelAnticipator
    {
        public Slot305AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Strings that the helper methods below send as events to the node state machines.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
        }

        /// <summary>
        /// Resolves both nodes by id before base initialization runs. Until this method runs, both
        /// fields are null and every state helper would throw NullReferenceException.
        /// </summary>
        protected override void InitializeComponents()
        {
            _anticipator_bg_0_1 = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
            _anticipator_0_1 = _sceneObject.FindById<ControlNode>("anticipator_0_1");

            base.InitializeComponents();
        }

        public void StartAnticipation()
        {
            AnticipatorBg01_Show();
        }

        public void EndAnticipation()
        {
            AnticipatorBg01_Default();
        }

        protected ControlNode _anticipator_bg_0_1;
        protected ControlNode _anticipator_0_1;

        public void AnticipatorBg01_Default() => _anticipator_bg_0_1.StateMachine.SendEvent(States.Default);
        public void AnticipatorBg01_Show() => _anticipator_bg_0_1.StateMachine.SendEvent(States.Show);
        public void Anticipator01_Default() => _anticipator_0_1.StateMachine.SendEvent(States.Default);
        public void Anticipator01_Show() => _anticipator_0_1.StateMachine.SendEvent(States.Show);
    }
}
