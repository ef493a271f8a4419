/*
 * Wraps the special item purchased popup, which shows a leaves amount, exposes the hammer holder
 * node and closes itself when the build button is clicked. Callers set the amount with Initialize
 * and can read the show animation's length with GetAnimationDuration. They drive the popup and
 * build button state machines with the States events.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.SpecialItemsControls
{
		[SceneResource("Palace/SpecialItemPurchasedPopup/sceneMain.object")]
		public class PalacePurchasedItemPopupUiControl : PopupV3Layout<Monosyne.Unit>
		{
			public RenderStatesNode HummerHolder => _hammerHolder;

			public PalacePurchasedItemPopupUiControl(ContainerNode node) : base(node)
			{
			}

			protected override void OnInitialize()
			{
				base.OnInitialize();
				// Unlike the chapter completion popups, a build click calls Close directly instead
				// of raising a close request.
				_buildBtn.Clicked += Close;
			} 

		public void Initialize(long leavesAmount)
		{
			// The amount is passed to the ChangeText extension on the text node found inside
			// leavesAmount.
			_txt.ChangeText(leavesAmount);
		}

		public int GetAnimationDuration()
		{
			// Looks up the popup's "show" state, reads the DurationInMilliseconds of its enter
			// action and casts it to int.
			return (int)_popup.StateMachine.FindStateById(States.Show).EnterAction.DurationInMilliseconds;
		}

		public void Popup_Show()
		{
			_popup.StateMachine.SendEvent(States.Show);
		}

		public void Popup_Hide()
		{
			_popup.StateMachine.SendEvent(States.Hide);
		}

		public void Popup_Empty()
		{
			_popup.StateMachine.SendEvent(States.Empty);
		}

		public void BuildBtn_1()
		{
			_buildBtn.StateMachine.SendEvent(States.N1);
		}

		public void BuildBtn_2()
		{
			_buildBtn.StateMachine.SendEvent(States.N2);
		}

		public void BuildBtn_Up()
		{
			_buildBtn.StateMachine.SendEvent(States.Up);
		}

		protected override void InitializeComponents()
		{
			_popup = _sceneObject.FindById<ControlNode>("popup");
			_leavesAmount = _popup.FindById<RenderStatesNode>("leavesAmount");
			_buildBtn = _popup.FindById<ButtonNode>("buildBtn");
			_hammerHolder = _popup.FindById<RenderStatesNode>("hammerHolder");
			_txt = _leavesAmount.FindById<BitmapTextNode>("txt");
			base.InitializeComponents();
		}

		protected ControlNode _popup;
		protected RenderStatesNode _leavesAmount;
		protected ButtonNode _buildBtn;
		protected RenderStatesNode _hammerHolder;
		protected BitmapTextNode _txt;
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
			public const string Empty = "empty";
			public const string N1 = "1";
			public const string N2 = "2";
			public const string Up = "up";
		}
	}
}
