/*
 * Popup that shows a received trophy item and a leaves count. It is a PopupV3Layout with no model
 * data, built on a popup control node. InitializeComponents resolves the popup and then the image
 * holder and text node inside it. After that, callers place an image, set the amount, show or hide
 * the popup, and can read the length of the show animation.
 */
using Monosyne.Scene.V3;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[SceneResource("Palace/TrophyItemPopup/trophyItemPopup.object", AsyncStates.Sync)]
	public class PalaceTrophyItemReceivedPopupUiControl : PopupV3Layout<Unit>
	{
		protected ControlNode _popup;
		protected RenderStatesNode _trophyItemHolder;
		protected BitmapTextNode _leavesAmount;
		
		#region States
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
		}
		#endregion
		
		public PalaceTrophyItemReceivedPopupUiControl(ContainerNode node) : base(node)
		{
		}

		#region Public Memebers
		/// <summary>
		/// Bounds are computed from the sprite alone, excluding children, before its size is read.
		/// The sprite is offset by minus half its width and minus its full height: a 200 by 150
		/// image goes to (-100, -150).
		/// </summary>
		public void SetTrophyItemImage(SpriteNode trophyItemImage)
		{
			trophyItemImage.CalculateBounds(BoundsCalculateOption.SelfOnly);

			trophyItemImage.TransformModel.Position = new Vector2D((float)(-trophyItemImage.BoundingRect.Width / 2), (float)-trophyItemImage.BoundingRect.Height);

			_trophyItemHolder.AddChild(trophyItemImage);
		}

		/// <summary>
		/// The number is shown as text through the ToCommaSeparatedString extension.
		/// </summary>
		public void SetLeavesAmount(int leavesAmount)
		{
			_leavesAmount.TextLineRenderer.Text = leavesAmount.ToCommaSeparatedString();
		}

		/// <summary>
		/// Milliseconds of the enter action of the "show" state; the scene must define that state
		/// with an enter action.
		/// </summary>
		public double GetAnimationDuration()
		{
			return _popup.StateMachine.FindStateById(PalaceTrophyItemReceivedPopupUiControl.States.Show).EnterAction.DurationInMilliseconds;
		}
		
		public void Popup_Show()
		{
			_popup.StateMachine.SendEvent("show");
		}

		public void Popup_Hide()
		{
			_popup.StateMachine.SendEvent("hide");
		}
		#endregion

		/// <summary>
		/// The holder and the text node are searched inside the popup, so it is resolved first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popup = _sceneObject.FindById<ControlNode>("popup");

			_trophyItemHolder = _popup.FindById<RenderStatesNode>("trophyItemHolder");
			_leavesAmount = _popup.FindById<BitmapTextNode>("leavesAmount");

			base.InitializeComponents();
		}
	}
}
