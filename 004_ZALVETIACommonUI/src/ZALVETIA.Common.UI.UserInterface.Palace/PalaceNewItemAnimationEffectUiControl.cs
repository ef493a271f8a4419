/*
 * Drives one flame-effect node through three states sent as string events. ShowAnimationToMaxFlame
 * and FinishAnimationAfterMaxFlame post events and return Tasks that can be awaited. The
 * FlameEffect_ methods send the same events, plus "default", without waiting. The node is resolved
 * in InitializeComponents, which has to run first.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[NotUniquePerMoment(20)]
	[SceneResource("Palace/UiComponents/newItemAnimatorEffect.object", AsyncStates.Sync)]
	public class PalaceNewItemAnimationEffectUiControl : UiControl, IPalaceNewItemFlameEffectUiControl
	{
		protected ControlNode _flameEffect;

		public PalaceNewItemAnimationEffectUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Uses the PostStateMachineEventAsync overload without a token, whereas the design variant
		/// passes CancellationToken.None explicitly.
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
		/// Fire-and-forget counterparts of the posting methods; "default" can only be reached this
		/// way.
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
		/// Resolves the effect node by id before calling the base initialisation.
		/// </summary>
		protected override void InitializeComponents()
		{
			_flameEffect = _sceneObject.FindById<ControlNode>("flameEffect");

			base.InitializeComponents();
		}

		#region States
		/// <summary>
		/// Event names matching the literals sent above.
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
