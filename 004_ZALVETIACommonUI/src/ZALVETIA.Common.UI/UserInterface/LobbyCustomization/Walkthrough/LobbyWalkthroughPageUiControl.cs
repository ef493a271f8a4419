/*
 * Wraps one walkthrough page as a popup with a Unit result. The scene path is built from a pattern
 * through DynamicSceneResource. InitializeComponents finds the single fakeBtn node, and
 * OnInitialize wires that button's Clicked event to Close, so clicking anywhere the button covers
 * dismisses the page. FakeBtn_Up sends the up event to the button's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.Walkthrough
{
	[NotUniquePerMoment(3)]
	[DynamicSceneResource("LobbyCustomization/Walkthrough/walkthroughPage{1}.object")]
	public class LobbyWalkthroughPageUiControl : PopupV3Layout<Unit>
	{
		/******************************************************************
         *                        NODES                                   *
         ******************************************************************/
		protected ButtonNode _fakeBtn;

		public LobbyWalkthroughPageUiControl(ContainerNode node) : base(node) { }

        /******************************************************************
         *                           PUBLIC API                                   *
         ******************************************************************/
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Assumes InitializeComponents has already set _fakeBtn; if the field were still null,
            // this subscription would throw a NullReferenceException. Each click calls Close.
            _fakeBtn.Clicked += () => Close();
        }

        /// <summary>
        /// Sends up directly to the button's state machine, independent of the click handler.
        /// </summary>
        public void FakeBtn_Up()
        {
            _fakeBtn.StateMachine.SendEvent(States.Up);
        }

        /******************************************************************
         *                     INITIALIZE NODES                           *
         ******************************************************************/

        protected override void InitializeComponents()
        {
            // Assigned before base.InitializeComponents runs, so the field is set by the time that
            // call returns.
            _fakeBtn = _sceneObject.FindById<ButtonNode>("fakeBtn");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
