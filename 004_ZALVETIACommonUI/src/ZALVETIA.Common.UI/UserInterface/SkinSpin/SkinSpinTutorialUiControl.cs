/*
 * Popup layout for a tutorial screen. InitializeComponents finds the tutorial control, then the
 * holder and close button inside it. The Tutorial_ and CloseBtn_ methods drive those nodes by
 * sending show, hide and up events to their state machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    [SceneResource("SkinSpinBooster/tutorial/tutorial.object", AsyncStates.Preload)]
    public class SkinSpinTutorialUiControl : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        protected ControlNode _tutorial;

        protected ContainerNode _tutorialHolder;

        protected ButtonNode _closeBtn;

        /// <summary>
        /// Exposes the tutorialHolder container found under the tutorial control, so callers can
        /// place content inside it.
        /// </summary>
        public ContainerNode BackgroundHolder => _tutorialHolder;

        public SkinSpinTutorialUiControl(ContainerNode node) : base(node)
        {
        }

        public void Tutorial_Show() => _tutorial.StateMachine.SendEvent("show");

        public void Tutorial_Hide() => _tutorial.StateMachine.SendEvent("hide");

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            _tutorial = _sceneObject.FindById<ControlNode>("tutorial");
            // The holder and the button with id "CloseBtn" are searched only under _tutorial, so
            // that lookup has to succeed first. Each field stays null until this method runs.
            _tutorialHolder = _tutorial.FindById<ContainerNode>("tutorialHolder");
            _closeBtn = _tutorial.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
