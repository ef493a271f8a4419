/*
 * Wraps the coming-soon overlay scene object and plays its "comingSoon" node's intro, static and
 * outro states by sending events to that node's state machine. The node is found in
 * InitializeComponents, so the three methods work only after initialization.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems
{
	[DynamicSceneResource("Lobby/OverlayIcons/overlay{Comingsoon}.object", AsyncStates.AsSibling)]
	[NotUniquePerMoment(300)]
	public class IconOverlayUiControl : UiControl
	{
		#region States

		/// <summary>
		/// Event names sent to the comingSoon node's state machine.
		/// </summary>
		public static class States
		{
			public const string Intro = "intro";
			public const string Static = "static";
			public const string Outro = "outro";
		}

		#endregion

		#region Controls

		protected ControlNode _comingSoon;

		#endregion

		public IconOverlayUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		#region Methods

		public void ComingSoon_Intro()
		{
			_comingSoon.StateMachine.SendEvent(States.Intro);
		}

		public void ComingSoon_Static()
		{
			_comingSoon.StateMachine.SendEvent(States.Static);
		}

		public void ComingSoon_Outro()
		{
			_comingSoon.StateMachine.SendEvent(States.Outro);
		}

		#endregion

		protected override void InitializeComponents()
		{
			// Set before base.InitializeComponents runs, so the base sees the node.
			_comingSoon = _sceneObject.FindById<ControlNode>("comingSoon");

			base.InitializeComponents();
		}
	}
}
