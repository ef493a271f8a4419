using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot390.FlyIcons
{
	[global::Slots.Common.Scene.Resources.NotUniquePerMomentAttribute(20)]
	[global::Slots.Common.Scene.Resources.DynamicSceneResourceAttribute("game390/slot/fly_icons/{blue}.object", default(global::Slots.Common.Scene.Resources.AsyncStates))]
	public class Slot390FlyIconUiControl : UiControl 
	{
		/// <summary>
		/// Root node cast to a container; the cast throws an InvalidCastException if the root is
		/// another node type.
		/// </summary>
		private ContainerNode _controlNode;

		/// <summary>
		/// This field and the other position fields stay null until InitializeComponents runs, or
		/// afterwards if the scene object has no node with the matching id.
		/// </summary>
		protected ControlNode _pos_3_4;

		protected ControlNode _pos_3_3;

		protected ControlNode _pos_3_2;

		protected ControlNode _pos_3_1;

		protected ControlNode _pos_3_0;

		protected ControlNode _pos_2_4;

		protected ControlNode _pos_2_3;

		protected ControlNode _pos_2_2;

		protected ControlNode _pos_2_1;

		protected ControlNode _pos_2_0;

		protected ControlNode _pos_1_4;

		protected ControlNode _pos_1_3;

		protected ControlNode _pos_1_2;

		protected ControlNode _pos_1_1;

		protected ControlNode _pos_1_0;

		protected ControlNode _pos_0_4;

		protected ControlNode _pos_0_3;

		protected ControlNode _pos_0_2;

		protected ControlNode _pos_0_1;

		protected ControlNode _pos_0_0;

		protected ControlNode _filling_2;

		public Slot390FlyIconUiControl(AbstractNode rootNode) : base(rootNode) {
			_controlNode = (ContainerNode)rootNode;
		}

		/// <summary>
		/// Names of the state-machine events used by this control; the methods below send literal
		/// strings with the same values.
		/// </summary>
		public static class States {
			public const string Default = "default";
			public const string Show = "show";
			public const string Hide = "hide";
			public const string FillingShow = "filling_show";
		}

		/// <summary>
		/// Targets the root node, whereas the per-position methods target a single child.
		/// </summary>
		public void Default() {
			_controlNode.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Resolves the child by id on each call rather than using the bound fields, so any
		/// position string works; for example "pos_2_3" reaches the same node as _pos_2_3.
		/// </summary>
		public AbstractIntervalAction FlyAsync(string position) {
			var combine = _controlNode.FindById<ControlNode>(position);

			// An unknown id yields a zero-length action, so a caller that combines actions in
			// parallel still receives a usable entry.
			if (combine == null)
			{
				return new EmptyIntervalAction(0);
			}
			// Runs the two state posts one after the other, show first and then default.
			return new SeriesAction(new AbstractIntervalAction[] {
				combine.PostStateMachineEventAndWait("show", 0),
					combine.PostStateMachineEventAndWait("default", 0)
			});
		}

		/// <summary>
		/// Each Pos method pair targets one bound child, and the two digits in its name are the
		/// line and reel of that child.
		/// </summary>
		public void Pos34_Default() {
			_pos_3_4.StateMachine.SendEvent("default");
		}

		public void Pos34_Show() {
			_pos_3_4.StateMachine.SendEvent("show");
		}

		public void Pos33_Default() {
			_pos_3_3.StateMachine.SendEvent("default");
		}

		public void Pos33_Show() {
			_pos_3_3.StateMachine.SendEvent("show");
		}

		public void Pos32_Default() {
			_pos_3_2.StateMachine.SendEvent("default");
		}

		public void Pos32_Show() {
			_pos_3_2.StateMachine.SendEvent("show");
		}

		public void Pos31_Default() {
			_pos_3_1.StateMachine.SendEvent("default");
		}

		public void Pos31_Show() {
			_pos_3_1.StateMachine.SendEvent("show");
		}

		public void Pos30_Default() {
			_pos_3_0.StateMachine.SendEvent("default");
		}

		public void Pos30_Show() {
			_pos_3_0.StateMachine.SendEvent("show");
		}

		public void Pos24_Default() {
			_pos_2_4.StateMachine.SendEvent("default");
		}

		public void Pos24_Show() {
			_pos_2_4.StateMachine.SendEvent("show");
		}

		public void Pos23_Default() {
			_pos_2_3.StateMachine.SendEvent("default");
		}

		public void Pos23_Show() {
			_pos_2_3.StateMachine.SendEvent("show");
		}

		public void Pos22_Default() {
			_pos_2_2.StateMachine.SendEvent("default");
		}

		public void Pos22_Show() {
			_pos_2_2.StateMachine.SendEvent("show");
		}

		public void Pos21_Default() {
			_pos_2_1.StateMachine.SendEvent("default");
		}

		public void Pos21_Show() {
			_pos_2_1.StateMachine.SendEvent("show");
		}

		public void Pos20_Default() {
			_pos_2_0.StateMachine.SendEvent("default");
		}

		public void Pos20_Show() {
			_pos_2_0.StateMachine.SendEvent("show");
		}

		public void Pos14_Default() {
			_pos_1_4.StateMachine.SendEvent("default");
		}

		public void Pos14_Show() {
			_pos_1_4.StateMachine.SendEvent("show");
		}

		public void Pos13_Default() {
			_pos_1_3.StateMachine.SendEvent("default");
		}

		public void Pos13_Show() {
			_pos_1_3.StateMachine.SendEvent("show");
		}

		public void Pos12_Default() {
			_pos_1_2.StateMachine.SendEvent("default");
		}

		public void Pos12_Show() {
			_pos_1_2.StateMachine.SendEvent("show");
		}

		public void Pos11_Default() {
			_pos_1_1.StateMachine.SendEvent("default");
		}

		public void Pos11_Show() {
			_pos_1_1.StateMachine.SendEvent("show");
		}

		public void Pos10_Default() {
			_pos_1_0.StateMachine.SendEvent("default");
		}

		public void Pos10_Show() {
			_pos_1_0.StateMachine.SendEvent("show");
		}

		public void Pos04_Default() {
			_pos_0_4.StateMachine.SendEvent("default");
		}

		public void Pos04_Show() {
			_pos_0_4.StateMachine.SendEvent("show");
		}

		public void Pos03_Default() {
			_pos_0_3.StateMachine.SendEvent("default");
		}

		public void Pos03_Show() {
			_pos_0_3.StateMachine.SendEvent("show");
		}

		public void Pos02_Default() {
			_pos_0_2.StateMachine.SendEvent("default");
		}

		public void Pos02_Show() {
			_pos_0_2.StateMachine.SendEvent("show");
		}

		public void Pos01_Default() {
			_pos_0_1.StateMachine.SendEvent("default");
		}

		public void Pos01_Show() {
			_pos_0_1.StateMachine.SendEvent("show");
		}

		public void Pos00_Default() {
			_pos_0_0.StateMachine.SendEvent("default");
		}

		public void Pos00_Show() {
			_pos_0_0.StateMachine.SendEvent("show");
		}

		/// <summary>
		/// The filling node has its own pair of events, hide and filling_show, instead of show and
		/// default.
		/// </summary>
		public void Filling2_Hide() {
			_filling_2.StateMachine.SendEvent("hide");
		}

		public void Filling2_FillingShow() {
			_filling_2.StateMachine.SendEvent("filling_show");
		}

		/// <summary>
		/// Looks every child up on _sceneObject and assigns the fields before
		/// base.InitializeComponents runs.
		/// </summary>
		protected override void InitializeComponents() {
			_pos_3_4 = _sceneObject.FindById<ControlNode>("pos_3_4");

			_pos_3_3 = _sceneObject.FindById<ControlNode>("pos_3_3");

			_pos_3_2 = _sceneObject.FindById<ControlNode>("pos_3_2");

			_pos_3_1 = _sceneObject.FindById<ControlNode>("pos_3_1");

			_pos_3_0 = _sceneObject.FindById<ControlNode>("pos_3_0");

			_pos_2_4 = _sceneObject.FindById<ControlNode>("pos_2_4");

			_pos_2_3 = _sceneObject.FindById<ControlNode>("pos_2_3");

			_pos_2_2 = _sceneObject.FindById<ControlNode>("pos_2_2");

			_pos_2_1 = _sceneObject.FindById<ControlNode>("pos_2_1");

			_pos_2_0 = _sceneObject.FindById<ControlNode>("pos_2_0");

			_pos_1_4 = _sceneObject.FindById<ControlNode>("pos_1_4");

			_pos_1_3 = _sceneObject.FindById<ControlNode>("pos_1_3");

			_pos_1_2 = _sceneObject.FindById<ControlNode>("pos_1_2");

			_pos_1_1 = _sceneObject.FindById<ControlNode>("pos_1_1");

			_pos_1_0 = _sceneObject.FindById<ControlNode>("pos_1_0");

			_pos_0_4 = _sceneObject.FindById<ControlNode>("pos_0_4");

			_pos_0_3 = _sceneObject.FindById<ControlNode>("pos_0_3");

			_pos_0_2 = _sceneObject.FindById<ControlNode>("pos_0_2");

			_pos_0_1 = _sceneObject.FindById<ControlNode>("pos_0_1");

			_pos_0_0 = _sceneObject.FindById<ControlNode>("pos_0_0");

			_filling_2 = _sceneObject.FindById<ControlNode>("filling_2");
			base.InitializeComponents();
		}
	}
}
