/*
 * Binds the welcome popup scene, which returns no result, and lets callers show or hide a features
 * count. ImageHolder exposes the background node so an image can be placed into it.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.BaseGameSku
{
	[SceneResource("BaseGameSku/WelcomePopup/scene.object", AsyncStates.None)]
	public class BaseGameSkuLaunchPopup : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string Up = "up";
		}
		protected ControlNode _background;
		protected ControlNode _popup_bounds;
		protected BitmapTextNode _amountTxt;
		protected ButtonNode _closeBtn;

		public ContainerNode ImageHolder => _background;

		public BaseGameSkuLaunchPopup(ContainerNode node) : base(node)
		{
		}

		/// <summary>
		/// Hides the amount text node when visible is false; the text it holds is left unchanged.
		/// </summary>
		public void SetFeaturesAmountVisibility(bool visible)
		{
			_amountTxt.Hidden = !visible;
		}

		public void SetFeaturesAmount(int amount)
		{
			// A positive amount is written through the numeric renderer, so 3 displays as a
			// number, while 0 or a negative value clears the text to empty rather than showing
			// "0".
			if (amount > 0)
				_amountTxt.TextRenderer.Number = amount;
			else
				_amountTxt.TextRenderer.Text = string.Empty;
		}
		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}
		protected override void InitializeComponents()
		{
			_background = _sceneObject.FindById<ControlNode>("Background");
			_popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
			_amountTxt = _sceneObject.FindById<BitmapTextNode>("amountTxt");
			// The close button is looked up by the capitalised id "CloseBtn".
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			base.InitializeComponents();
		}
	}
}
