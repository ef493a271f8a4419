/*
 * Carousel page-indicator dot with two states, empty and checked, held by the dotStates node. The
 * async methods let a transition await the change. They return an already completed task, posting
 * nothing, when the dot is already in the target state. The DotStates_ methods send the event at
 * once without waiting; InsertDot uses them to mark a new first item.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent.Carousel
{
    [SceneResource("LobbyCustomization/Common/Dot.object")]
    [NotUniquePerMoment(10)]
    public class DotCarouselUiControl : LayoutElementUiControl
    {
        protected ControlNode _dotStates;

        public DotCarouselUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public System.Threading.Tasks.Task DotStateEmptyAsync(System.Threading.CancellationToken token)
        {
            return _dotStates.IsInState(States.Empty) ? System.Threading.Tasks.Task.CompletedTask
                : _dotStates.PostStateMachineEventAsync(States.Empty, token);
        }

        public System.Threading.Tasks.Task DotStateCheckedAsync(System.Threading.CancellationToken token)
        {
            return _dotStates.IsInState(States.Checked) ? System.Threading.Tasks.Task.CompletedTask
                : _dotStates.PostStateMachineEventAsync(States.Checked, token);
        }

        public void DotStates_Empty()
        {
            _dotStates.StateMachine.SendEvent(States.Empty);
        }

        public void DotStates_Checked()
        {
            _dotStates.StateMachine.SendEvent(States.Checked);
        }

        /// <summary>
        /// These event names are also the state names that IsInState checks against.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Checked = "checked";
        }

        protected override void InitializeComponents()
        {
            _dotStates = _sceneObject.FindById<ControlNode>("dotStates");

            base.InitializeComponents();
        }
    }
}
