/*
 * Binds the confirmation popup scene to a popup whose result is a bool. The component lookups fill
 * the node fields, and initialization wires the yes button to close the popup with true; disposal
 * removes that handler.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.BaseGameSku
{
	[SceneResource("BaseGameSku/ConfirmationPopup/scene.object", AsyncStates.None)]
	public class BaseGameSkuAreYouSurePopup : PopupV3Layout<bool>
	{
		public static class States
		{
			public const string Up = "up";
		}
		protected ControlNode _background;
		protected ControlNode _popup_bounds;
		protected ButtonNode _yesBtn;
		public BaseGameSkuAreYouSurePopup(ContainerNode node) : base(node)
		{
		}
		public ContainerNode ImageHolder => _background;

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// A yes click closes with result true; no handler here closes with false.
			_yesBtn.Clicked += ClosePopupHandler;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribed only on the disposing path, matching the subscription made in
				// OnInitialize.
				_yesBtn.Clicked -= ClosePopupHandler;
			}
			base.Dispose(disposing);
		}

		private void ClosePopupHandler()
		{
			Close(true);
		}

		/// <summary>
		/// Sends the literal "up", which matches States.Up.
		/// </summary>
		public void YesBtn_Up()
		{
			_yesBtn.StateMachine.SendEvent("up");
		}
		protected override void InitializeComponents()
		{
			// Each lookup searches the whole scene object; base.InitializeComponents runs only
			// after all three fields are assigned.
			_background = _sceneObject.FindById<ControlNode>("Background");
			_popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
			_yesBtn = _sceneObject.FindById<ButtonNode>("yesBtn");
			base.InitializeComponents();
		}
	}
}
