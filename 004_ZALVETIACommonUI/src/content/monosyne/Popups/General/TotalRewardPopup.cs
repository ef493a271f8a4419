/*
 * Shows a reward summary popup, built from the sceneTotalRewards scene, whose OK button closes it
 * with no result value. InitializeComponents finds the nodes under TotalRewards. OnInitialize then
 * hooks the OK button to the sound manager and to Close, and Dispose removes that sound
 * subscription.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UserInterface.Popups
{
	[Slots.Common.Scene.Resources.SceneResourceAttribute(@"Popups/General/sceneTotalRewards.object")]
	public class TotalRewardPopup : PopupV3Layout<Unit>
	{
		private readonly SoundManager _soundManager;
		protected Monosyne.Scene.V3.ControlNode _totalRewards;
		protected ButtonNode _closeBtn;
		protected ButtonNode _okBtn;
		protected ControlNode _popup_bounds;

		public TotalRewardPopup(ContainerNode node, SoundManager soundManager)
				: base(node)
		{
			_soundManager = soundManager;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Depends on InitializeComponents having already assigned _okBtn; the matching
			// Unsubscribe is in Dispose.
			_soundManager.Subscribe(_okBtn);
			_okBtn.Clicked += () => Close(Unit.Nothing);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Runs only on explicit disposal, and mirrors the Subscribe made in OnInitialize.
				_soundManager.Unsubscribe(_okBtn);
			}
			base.Dispose(disposing);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		public void OkBtn_Up()
		{
			_okBtn.StateMachine.SendEvent(States.Up);
		}

		protected override void InitializeComponents()
		{
			_totalRewards = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TotalRewards");
			_closeBtn = _totalRewards.FindById<ButtonNode>("CloseBtn");
			_okBtn = _totalRewards.FindById<ButtonNode>("OkBtn");
			_popup_bounds = _totalRewards.FindById<ControlNode>("popup_bounds");

			base.InitializeComponents();
		}

		public static class States
		{
			/// <summary>
			/// The value must match a state name in the button state machines defined in the scene
			/// file.
			/// </summary>
			public const string Up = "up";
		}
	}
}
