/*
 * Drives a locked palace panel. It can place a title image into "titleHolder" and sends "show" or
 * "hide" events to the state machine of the "lockAnimation" node. All nodes are resolved in
 * InitializeComponents, so the public methods depend on it having run.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Palace
{
	[SceneResource("Panels/Palace/lobbyLockedPalace.object")]
	public class LobbyPalaceStikyLockedUiControl : UiControl
	{
		#region Node references
		protected ControlNode _titleHolder;
		protected ControlNode _lockAnimation;

		#endregion

		#region Ctor

		public LobbyPalaceStikyLockedUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		#endregion

		#region Public Methods
		
		/// <summary>
		/// The image is added without clearing the holder, so repeated calls leave earlier images
		/// in place.
		/// </summary>
		public void SetTextPicture(AbstractNode image)
		{
			_titleHolder.AddChild(image);
		}

		#endregion

		#region FSM States & Events
		/// <summary>
		/// These names match the event literals sent below.
		/// </summary>
		public static class States
		{
			public const string Hide = "hide";
			public const string Show = "show";
		}

		public void LockAnimation_Hide()
		{
			_lockAnimation.StateMachine.SendEvent("hide");
		}

		public void LockAnimation_Show()
		{
			_lockAnimation.StateMachine.SendEvent("show");
		}


		#endregion
		protected override void InitializeComponents()
        {
            _titleHolder = _sceneObject.FindById<ControlNode>("titleHolder");
            _lockAnimation = _sceneObject.FindById<ControlNode>("lockAnimation");
            base.InitializeComponents();
        }
	}
}
