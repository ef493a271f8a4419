/*
 * Wraps a popup scene object: it finds a state-machine node, a coins holder and a content
 * container inside it, and moves the popup between default, show and hide by sending those event
 * names to the popupStates state machine. Show fires the show event and returns at once. ShowAsync
 * and HideAsync instead post the event through PostStateMachineEventAsync and hand back its task
 * with the caller's cancellation token. The node fields are assigned only in InitializeComponents,
 * so every state method needs it to have run first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/FinalPopup/scene.object")]
    public class Legions2FinalPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// The event methods below pass string literals rather than these constants, so the names
        /// here must be kept equal to those literals by hand.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        #region Controls

        protected ControlNode _popupStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _mainHolder;

        /// <summary>
        /// The content container is found under the popupStates node rather than at the scene root.
        /// </summary>
        public ContainerNode ContentHolder => _mainHolder;

        public ControlNode FlyingCoinsHolder => _coinsAnimationHolder;

        #endregion

        public Legions2FinalPopup(ContainerNode node) : base(node)
        {
        }

        public void Show()
        {
            PopupStates_Show();
        }

        /// <summary>
        /// Returns the task from posting show, so callers can await or cancel it instead of firing
        /// and forgetting as Show does.
        /// </summary>
        public Task ShowAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync("show", token);
        }

        public Task HideAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync("hide", token);
        }

        #region StateMachines

        public void PopupStates_Default() => _popupStates.StateMachine.SendEvent("default");

        public void PopupStates_Show() => _popupStates.StateMachine.SendEvent("show");

        public void PopupStates_Hide() => _popupStates.StateMachine.SendEvent("hide");

        #endregion

        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");

            // mainHolder is searched beneath _popupStates, so _popupStates must be assigned on the
            // line above before this lookup.
            _mainHolder = ((AbstractNode)_popupStates).FindById<ContainerNode>("mainHolder");

            // Base initialization runs after the lookups, so anything it triggers sees these
            // fields already set.
            base.InitializeComponents();
        }
    }
}
