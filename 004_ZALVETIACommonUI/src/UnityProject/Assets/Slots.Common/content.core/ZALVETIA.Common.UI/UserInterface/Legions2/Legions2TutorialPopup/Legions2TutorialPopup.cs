/*
 * Wraps a tutorial popup scene. InitializeComponents finds the state-control node, the background
 * holder and two buttons, then hands the button clicks out as events and the holders as
 * properties. Showing and hiding work by sending "show" or "hide" to the popupStates state
 * machine, and a button is reset by sending it "up".
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/Tutorial/scene.object")]
    public class Legions2TutorialPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Root control node whose state machine drives show and hide; every other node is looked
        /// up beneath it.
        /// </summary>
        protected ControlNode            _popupStates;
        protected ContainerNode          _bgHolder;
        protected ButtonNode             _howToGetBtn;
        protected ButtonNode             _closeBtn;
        protected ContainerNode          _btnUpHolder;
        protected ContainerNode          _btnHoverHolder;
        protected ContainerNode          _btnDownHolder;

        /// <summary>
        /// Handlers attach directly to the button's Clicked event, so adding or removing one before
        /// InitializeComponents has set _howToGetBtn throws NullReferenceException.
        /// </summary>
        public event Action HowToGetButtonClick
        {
            add    { _howToGetBtn.Clicked += value; }
            remove { _howToGetBtn.Clicked -= value; }
        }

        public event Action CloseButtonClick
        {
            add    { _closeBtn.Clicked += value; }
            remove { _closeBtn.Clicked -= value; }
        }

        public ContainerNode BackgroundHolder => _bgHolder;
        public ContainerNode ButtonUpHolder => _btnUpHolder;
        public ContainerNode ButtonHoverHolder => _btnHoverHolder;
        public ContainerNode ButtonDownHolder => _btnDownHolder;

        public Legions2TutorialPopup(ContainerNode node) : base(node)
        {
        }

        public void ShowTutorialPopup() => PopupStates_Show();
        /// <summary>
        /// Unlike the synchronous Show and Hide methods, this posts the event and returns a task
        /// the caller can await.
        /// </summary>
        public Task CloseAsync(CancellationToken token) => _popupStates.PostStateMachineEventAsync("hide", token);

        public void PopupStates_Hide() => _popupStates.StateMachine.SendEvent("hide");
        public void PopupStates_Show() => _popupStates.StateMachine.SendEvent("show");
        public void HowToGetBtn_Up() => _howToGetBtn.StateMachine.SendEvent("up");
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            _popupStates    = _sceneObject.FindById<ControlNode>("popupStates");
            _bgHolder       = _popupStates.FindById<ContainerNode>("bgHolder");
            _howToGetBtn    = _popupStates.FindById<ButtonNode>("howToGetBtn");
            _closeBtn       = _popupStates.FindById<ButtonNode>("CloseBtn");
            // These three holders are searched under the how-to-get button, not under popupStates.
            _btnUpHolder    = _howToGetBtn.FindById<ContainerNode>("btnUpHolder");
            _btnHoverHolder = _howToGetBtn.FindById<ContainerNode>("btnHoverHolder");
            _btnDownHolder  = _howToGetBtn.FindById<ContainerNode>("btnDownHolder");

            // The base call runs after the lookups, so the fields are already set when base
            // initialization runs.
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Up = "up";
        }
    }
}
