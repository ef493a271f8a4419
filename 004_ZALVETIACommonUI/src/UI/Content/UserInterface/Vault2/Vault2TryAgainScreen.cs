/*
 * Binds the vault confirmation popup scene and exposes its close button. Callers drive that
 * button's look by sending named events to its state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Vault2
{
	[SceneResource("Vault2/Confirmation/scene.object")]
	public class Vault2TryAgainScreen : PopupV3Layout<Unit>
	{
		protected ButtonNode _closeBtn;

		public Vault2TryAgainScreen(ContainerNode node)
            : base(node)
        {
        }

		/// <summary>
		/// Event names for the close button's state machine; each must match an event defined in
		/// the scene resource.
		/// </summary>
		public static class States
		{
			public const string NoSoundHover = "noSoundHover";
			public const string YesSoundHover = "yesSoundHover";
			public const string Init = "init";
			public const string Up = "up";
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void CloseBtn_Init()
		{
			_closeBtn.StateMachine.SendEvent(States.Init);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Searches the whole scene object for CloseBtn and only then runs the base initialization,
		/// so the field is set before base setup proceeds.
		/// </summary>
		protected override void InitializeComponents()
		{		
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			base.InitializeComponents();
		}
	}

}
