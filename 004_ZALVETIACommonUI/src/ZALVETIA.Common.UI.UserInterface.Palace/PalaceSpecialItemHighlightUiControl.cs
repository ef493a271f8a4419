/*
 * Wraps the special items effect scene. It drives one node between "empty" and "anim" through
 * state-machine events. The node is resolved in InitializeComponents before either method can be
 * used.
 */
using Monosyne.Scene.V3;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Tools.Pool;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[NotUniquePerMoment(10)]
	[SceneResource("Palace/Building/specialItemsEffect.object", AsyncStates.Sync)]
	public class PalaceSpecialItemHighlightUiControl : UiControl
	{
		#region States
		/// <summary>
		/// Event names matching the string literals in the methods below.
		/// </summary>
		public static class States
		{
			public const string Empty = "empty";
			public const string Anim = "anim";
		}
		#endregion
		
		#region Protected Members
		protected ControlNode _specialItemsEffect;
		#endregion
		
		public PalaceSpecialItemHighlightUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		#region Public Members

		/// <summary>
		/// Both methods send the event and return without waiting for the transition.
		/// </summary>
		public void SpecialItemsEffect_Empty()
		{
			_specialItemsEffect.StateMachine.SendEvent("empty");
		}

		public void SpecialItemsEffect_Anim()
		{
			_specialItemsEffect.StateMachine.SendEvent("anim");
		}

		#endregion

		/// <summary>
		/// Looks up the effect node by id in the loaded scene object, then runs the base
		/// initialisation.
		/// </summary>
		protected override void InitializeComponents()
		{
			_specialItemsEffect = _sceneObject.FindById<ControlNode>("specialItemsEffect");

			base.InitializeComponents();
		}
	}
}
