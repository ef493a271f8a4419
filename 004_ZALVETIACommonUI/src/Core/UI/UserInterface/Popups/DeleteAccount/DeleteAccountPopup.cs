/*
 * Shows a yes/no delete-account popup whose result is a bool: the OK button closes it with true
 * and the cancel button closes it with false. InitializeComponents looks up both buttons by id,
 * OnInitialize attaches the click handlers, and Dispose removes them.
 */
using ZALVETIA.Common.UI.Model;
using Monosyne;
using Monosyne.Core;
using Monosyne.Faa.IF;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Popups.DeleteAccount
{
	[SceneResource("Popups/DeleteAccount/scene.object")]
	public class DeleteAccountPopup : PopupV3Layout<bool>
	{
		protected ButtonNode _okButton;
		protected ButtonNode _cancelButton;

		public DeleteAccountPopup(ContainerNode node) : base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
      
			// The handlers attach here, so the button fields must already be set by
			// InitializeComponents.
			_okButton.Clicked += DeleteClicked;
			_cancelButton.Clicked += CancelClicked;
		}

		private void DeleteClicked()
		{
			Close(true);
		}

		private void CancelClicked()
		{
			Close(false);
		}


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
      
			// Handlers are removed so the buttons no longer call back into a disposed popup.
			_okButton.Clicked -= DeleteClicked;
			_cancelButton.Clicked -= CancelClicked;
		}

    #region Controls

		public static class States
		{
			public const string Up = "up";
		}
    
		/// <summary>
		/// Sends "up" to the button's own state machine, which sets its visual state without
		/// raising Clicked.
		/// </summary>
		public void OkButton_Up()
		{
			_okButton.StateMachine.SendEvent(States.Up);
		}

		public void CancelButton_Up()
		{
			_cancelButton.StateMachine.SendEvent(States.Up);
		}

		protected override void InitializeComponents()
		{
			// These ids must match node ids in the scene file named in the attribute.
			_okButton = _sceneObject.FindById<ButtonNode>("OkButton");
			_cancelButton = _sceneObject.FindById<ButtonNode>("CancelButton");
			base.InitializeComponents();
		}

    #endregion
  }
}
