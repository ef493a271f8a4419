/*
 * Wraps a hammer animation scene that is loaded from a path with a {1} placeholder. Its single
 * hammer node switches between "anim" and "empty" through state-machine events. The node is
 * resolved in InitializeComponents, which must run first.
 */
using Monosyne;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[DynamicSceneResource("Palace/UiComponents/newItemAnimatorEffectHammer{1}.object", AsyncStates.Sync)]
	public class PalaceSpecialItemBuildHammerAnimUiControl : UiControl
	{
		protected ControlNode _hammer;
		public PalaceSpecialItemBuildHammerAnimUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Sends the event synchronously; no Task is returned to wait on.
		/// </summary>
		public void Hammer_Anim()
		{
			_hammer.StateMachine.SendEvent("anim");
		}

		public void Hammer_Empty()
		{
			_hammer.StateMachine.SendEvent("empty");
		}
		
		/// <summary>
		/// Finds the hammer node by id before the base initialisation.
		/// </summary>
		protected override void InitializeComponents()
		{
			_hammer = _sceneObject.FindById<ControlNode>("hammer");

			base.InitializeComponents();
		}

		#region States
		/// <summary>
		/// Event names matching the literals sent above.
		/// </summary>
		public static class States
		{
			public const string Anim = "anim";
			public const string Empty = "empty";
		}
		#endregion
	}
}
