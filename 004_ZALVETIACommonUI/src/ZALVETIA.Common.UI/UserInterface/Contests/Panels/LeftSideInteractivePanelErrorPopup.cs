/*
 * A popup with a Unit result type that, once its scene object is loaded, resolves its nodes by id:
 * the SmallWinPopup control, two text containers and the close button beneath it, a third text
 * container inside the button, and one bitmap text inside each container. Three public methods
 * push hover and up events into the close button's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
	[SceneResource("SlotPanels/LeftSideInteractivePanelErrorPopup/screen.object", AsyncStates.Forbidden)]
	public class LeftSideInteractivePanelErrorPopup : PopupV3Layout<Unit>
	{
		#region Nested classes

		/// <summary>
		/// Each constant equals the literal event string sent by the matching close-button method
		/// below, so a rename must change both.
		/// </summary>
		public static class States
		{
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
			public const string Up = "up";
		}

		#endregion

		protected ControlNode _smallWinPopup;
		protected ContainerNode _txtLoseLine1;
		protected ContainerNode _txtLoseLine2;
		protected ButtonNode _closeBtn;
		protected ContainerNode _txtLoseLine3;
		protected BitmapTextNode _txtLoseLine1txt;
		protected BitmapTextNode _txtLoseLine2txt;
		protected BitmapTextNode _txt;

		public LeftSideInteractivePanelErrorPopup(ContainerNode node)
			: base(node)
		{
		}

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		protected override void InitializeComponents()
		{
			_smallWinPopup = _sceneObject.FindById<ControlNode>("SmallWinPopup");
			_txtLoseLine1 = _smallWinPopup.FindById<ContainerNode>("txtLoseLine1");
			_txtLoseLine2 = _smallWinPopup.FindById<ContainerNode>("txtLoseLine2");
			_closeBtn = _smallWinPopup.FindById<ButtonNode>("CloseBtn");
			// The third text container is searched for under the close button rather than the
			// popup root, so that text belongs to the button.
			_txtLoseLine3 = _closeBtn.FindById<ContainerNode>("txtLoseLine3");
			_txtLoseLine1txt = _txtLoseLine1.FindById<BitmapTextNode>("txt");
			_txtLoseLine2txt = _txtLoseLine2.FindById<BitmapTextNode>("txt");
			_txt = _txtLoseLine3.FindById<BitmapTextNode>("txt");

			base.InitializeComponents();
		}
	}
}
