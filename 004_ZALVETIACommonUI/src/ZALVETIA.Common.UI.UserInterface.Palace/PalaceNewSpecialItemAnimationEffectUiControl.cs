/*
 * Drives the flame effect for special items. It has the same three events as the other flame
 * effects, sent as awaitable posts or as immediate sends. It also holds a hammer animation control
 * that callers attach inside the effect. InitializeComponents finds the hammerHolder container
 * inside the flame node, so both must be resolved before SetHammerAdditionalAnimation or any event
 * method is called.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Game;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Labels;
using Slots.Common;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Layout;
using Monosyne.Components;
using Monosyne.Tools.Pool;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[SceneResource("Palace/UiComponents/newItemAnimatorEffectSpecialItem.object", AsyncStates.Sync)]
	public class PalaceNewSpecialItemAnimationEffectUiControl : UiControl, IPalaceNewItemFlameEffectUiControl
	{
		protected ControlNode _flameEffect;
		protected ContainerNode _hammerHolder;

		public PalaceNewSpecialItemAnimationEffectUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Posts without a token and returns the Task; awaiting it waits on the state machine's
		/// handling of the event.
		/// </summary>
		public Task ShowAnimationToMaxFlame()
		{
			return _flameEffect.PostStateMachineEventAsync("ShowAnimationToMaxFlame");
		}

		public Task FinishAnimationAfterMaxFlame()
		{
			return _flameEffect.PostStateMachineEventAsync("FinishAnimationAfterMaxFlame");
		}

		/// <summary>
		/// The hammer control is added under the flame node's hammerHolder, so the hammer moves and
		/// shows along with the flame node it sits under.
		/// </summary>
		public void SetHammerAdditionalAnimation(PalaceSpecialItemBuildHammerAnimUiControl hammerUiControl)
		{
			_hammerHolder.AddChild(hammerUiControl);
		}

		/// <summary>
		/// Sends without waiting; the only route to "default" here.
		/// </summary>
		public void FlameEffect_Default()
		{
			_flameEffect.StateMachine.SendEvent("default");
		}

		public void FlameEffect_ShowAnimationToMaxFlame()
		{
			_flameEffect.StateMachine.SendEvent("ShowAnimationToMaxFlame");
		}

		public void FlameEffect_FinishAnimationAfterMaxFlame()
		{
			_flameEffect.StateMachine.SendEvent("FinishAnimationAfterMaxFlame");
		}

		/// <summary>
		/// _hammerHolder is searched inside _flameEffect, so the flame node has to be found first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_flameEffect = _sceneObject.FindById<ControlNode>("flameEffect");

			_hammerHolder = _flameEffect.FindById<ContainerNode>("hammerHolder");
			base.InitializeComponents();
		}

		#region States
		/// <summary>
		/// Event names matching the literals used above.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string ShowAnimationToMaxFlame = "ShowAnimationToMaxFlame";
			public const string FinishAnimationAfterMaxFlame = "FinishAnimationAfterMaxFlame";
		}
		#endregion
	}
}
