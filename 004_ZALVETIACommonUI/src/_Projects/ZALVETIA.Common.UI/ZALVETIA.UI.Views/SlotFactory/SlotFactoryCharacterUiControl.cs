/*
 * Drives a character scene object by sending named events to the state machine of its "hero" node.
 * The node is looked up once in InitializeComponents and stored in a field that each Hero_ method
 * reuses. OnInitialize then starts the repeating idle state, so the hero loops its idle as soon as
 * the control is set up.
 */
#region usings
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
#endregion

namespace ZALVETIA.Common.UI.UserInterface.SlotFactory
{
	[DynamicSceneResource("{SlotFactory/Character}/character.object")]
	public class SlotFactoryCharacterUiControl : UiControl
	{
		public static class States
		{
			public const string Default = "default";
			public const string Idle = "idle";
			public const string IdleRepeat = "idle_repeat";
		}

		/// <summary>
		/// Set only by InitializeComponents, so calling a Hero_ method before that lookup would
		/// dereference null.
		/// </summary>
		protected ControlNode _hero;

		public SlotFactoryCharacterUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Relies on _hero already being assigned by InitializeComponents, since the event goes
			// straight to its state machine.
			Hero_IdleRepeat();
		}

		public void Hero_Default()
		{
			_hero.StateMachine.SendEvent(States.Default);
		}

		public void Hero_Idle()
		{
			_hero.StateMachine.SendEvent(States.Idle);
		}

		public void Hero_IdleRepeat()
		{
			_hero.StateMachine.SendEvent(States.IdleRepeat);
		}

		protected override void InitializeComponents()
		{
			// The lookup runs before the base call, so the field is already set when the base
			// initialization continues.
			_hero = _sceneObject.FindById<ControlNode>("hero");

			base.InitializeComponents();
		}
	}
}
