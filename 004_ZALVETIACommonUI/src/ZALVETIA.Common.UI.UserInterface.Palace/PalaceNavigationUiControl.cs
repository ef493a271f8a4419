/*
 * Wraps the arrows scene object as two arrow buttons nested inside a dim layer. Each of the three
 * nodes is driven only by string events sent to its own state machine. InitializeComponents has to
 * run before any other member, because every method reads the fields it fills. The navigation
 * methods forward to the ArrowUp_ and ArrowDown_ methods, which send "up" or "dis". The dim layer
 * has two paths: an awaitable one that posts "on" or "off", and fire-and-forget Dim_ methods that
 * can also reach "default" and "dimmed".
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Labels;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[SceneResource("Palace/UiComponents/arrows.object", AsyncStates.Sync)]
	public class PalaceNavigationUiControl : UiControl, IPalaceNavigationControl, IDimableWalkthroughComponent
	{
		#region States
		/// <summary>
		/// Names of the state-machine events used below; the methods send matching string literals
		/// rather than these constants, so a renamed state must be changed in both places.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string On = "on";
			public const string Off = "off";
			public const string Dimmed = "dimmed";
			public const string Up = "up";
			public const string Dis = "dis";
		}
		#endregion

		#region Properties
		public ButtonNode ArrowUp
		{
			get { return _arrowUp; }
		}

		public ButtonNode ArrowDown
		{
			get { return _arrowDown; }
		}
		#endregion

		#region Protected Members
		/// <summary>
		/// Parent of both arrows; they are looked up inside it, so they sit under this node in the
		/// scene.
		/// </summary>
		protected ControlNode _dim;
		protected ButtonNode _arrowUp;
		protected ButtonNode _arrowDown;
		#endregion

		public PalaceNavigationUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		#region Public Members
		/// <summary>
		/// Enabling sends "up" to the arrow and disabling sends "dis", through the ArrowUp_ and
		/// ArrowDown_ methods.
		/// </summary>
		public void EnableNavUpBtn()
		{
			ArrowUp_Up();
		}

		public void DisableNavUpBtn()
		{
			ArrowUp_Dis();
		}

		public void EnableNavDownBtn()
		{
			ArrowDown_Up();
		}

		public void DisableNavDownBtn()
		{
			ArrowDown_Dis();
		}

		/// <summary>
		/// The Task comes from posting "on" to the dim node's state machine, so awaiting it waits
		/// on that post; the token is passed through unchanged.
		/// </summary>
		public Task DimUiComponentAsync(CancellationToken token)
		{
			return _dim.PostStateMachineEventAsync("on", token);
		}

		public Task UndimUiComponentAsync(CancellationToken token)
		{
			return _dim.PostStateMachineEventAsync("off", token);
		}
		
		public void HighlightComponent()
		{
		}

		public void UnhighlightComponent()
		{
		}

		/// <summary>
		/// These send the event and return at once without a Task, unlike the async dim pair above.
		/// </summary>
		public void Dim_Default()
		{
			_dim.StateMachine.SendEvent("default");
		}

		public void Dim_On()
		{
			_dim.StateMachine.SendEvent("on");
		}

		public void Dim_Off()
		{
			_dim.StateMachine.SendEvent("off");
		}

		public void Dim_Dimmed()
		{
			_dim.StateMachine.SendEvent("dimmed");
		}

		public void ArrowUp_Up()
		{
			_arrowUp.StateMachine.SendEvent("up");
		}

		public void ArrowUp_Dis()
		{
			_arrowUp.StateMachine.SendEvent("dis");
		}

		public void ArrowDown_Up()
		{
			_arrowDown.StateMachine.SendEvent("up");
		}

		public void ArrowDown_Dis()
		{
			_arrowDown.StateMachine.SendEvent("dis");
		}
		#endregion

		/// <summary>
		/// The dim node is resolved first because both arrows are searched for inside it.
		/// </summary>
		protected override void InitializeComponents()
		{
			_dim = _sceneObject.FindById<ControlNode>("dim");

			_arrowUp = _dim.FindById<ButtonNode>("arrowUp");
			_arrowDown = _dim.FindById<ButtonNode>("arrowDown");

			base.InitializeComponents();
		}
	}
}
