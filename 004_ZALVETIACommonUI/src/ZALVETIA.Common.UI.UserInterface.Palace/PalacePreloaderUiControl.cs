/*
 * Wraps the transition popup scene as a PopupV3Layout with no model data (Unit). It resolves a
 * popup control node inside a ProjectionBoundsNode. The popup is shown and hidden with the "show"
 * and "hide" events. It also reports how long the show state's enter action runs, which needs the
 * popup node to be resolved first.
 */
using Monosyne;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Game;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Labels;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Actions;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[SceneResource("Palace/TransitionPopup/scene.object", AsyncStates.Sync)]
	public class PalacePreloaderUiControl : PopupV3Layout<Unit>
	{
		#region States
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Reads the duration of the enter action of the "show" state and casts it to int
		/// milliseconds. The scene has to define that state with an enter action, or the lookup
		/// chain fails.
		/// </summary>
		public int AnimationDuration
		{
			get { return (int)_popup.StateMachine.FindStateById(PalacePreloaderUiControl.States.Show).EnterAction.DurationInMilliseconds; }
		}
		#endregion
		
		#region Protected Members
		/// <summary>
		/// Outer node of the popup scene; the popup control is looked up inside it.
		/// </summary>
		protected ProjectionBoundsNode _transitionPopup;
		protected ControlNode _popup;
		#endregion
		
		public PalacePreloaderUiControl(ContainerNode node) : base(node)
		{
		}

		#region Public Members

		/// <summary>
		/// Sends the event and returns at once; callers can use AnimationDuration to learn how long
		/// the show plays.
		/// </summary>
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
		/// The popup is searched inside transitionPopup, so that node is resolved first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_transitionPopup = _sceneObject.FindById<ProjectionBoundsNode>("transitionPopup");

			_popup = _transitionPopup.FindById<ControlNode>("popup");

			base.InitializeComponents();
		}
	}
}
