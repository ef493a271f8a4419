/*
 * Shows the end notice built from the TripleXpLevelUpFasterEnd scene, whose OK button closes it
 * with no result value. InitializeComponents finds the nodes under the scene's root control, and
 * OnInitialize then hooks OK to Close.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;


namespace ZALVETIA.Common.UserInterface.Popups
{
	[Slots.Common.Scene.Resources.SceneResourceAttribute(@"Popups/PopupsXp/TripleXpLevelUpFasterEnd.object")]
	public class TripleXpEndPopup : PopupV3<Unit>
	{
		protected ControlNode _tripleXpLevelUpFasterEnd;
		protected ButtonNode _closeBtn;
		protected ButtonNode _okBtn;
		protected ControlNode _popup_bounds;

		public TripleXpEndPopup(ContainerNode node)
			: base(node)
		{
		}

		protected override void OnInitialize ()
		{
			base.OnInitialize();
			// Needs _okBtn from InitializeComponents. The popup makes no sound subscription, so
			// there is no Dispose override to undo it.
			_okBtn.Clicked += () => Close(Unit.Nothing);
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
			_tripleXpLevelUpFasterEnd = _sceneObject.FindById<ControlNode>("TripleXpLevelUpFasterEnd");
			_closeBtn = _tripleXpLevelUpFasterEnd.FindById<ButtonNode>("CloseBtn");
			_okBtn = _tripleXpLevelUpFasterEnd.FindById<ButtonNode>("OkBtn");
			_popup_bounds = _tripleXpLevelUpFasterEnd.FindById<ControlNode>("popup_bounds");

			base.InitializeComponents();
		}

		public static class States
		{
			public const string Up = "up";
		}
	}
}
