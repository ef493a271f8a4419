/*
 * Sets up slot 248 by appending its components to the multi-engine base set. After removing the
 * common wild activator, it adds popup, icon correction, response validation, train, footer,
 * reel-engine, landing, win-line, switching, sound, draw-order, jackpot and free-spin components
 * in one chain. The generic form lets another module type reuse the same list, and the closed
 * class binds it to the slot 248 module.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot248;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot248Builder : Slot248Builder<Slot248BuilderModule>
	{
		public Slot248Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }
	}

	/// <summary>
	/// Any module type passed in must derive from MultiEngineComponentsBuilderModule and have a
	/// public parameterless constructor.
	/// </summary>
	public class Slot248Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
		where TModule : MultiEngineComponentsBuilderModule, new()
	{
		public Slot248Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper)
		{ }

		protected override void AddComponentsInternal()
		{
			// Runs first so the base components exist before this builder removes one and appends
			// the rest in the written order.
			base.AddComponentsInternal();

			Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
				.AddComponent<StartSlotPopupComponent>()
				.AddComponent<Slot248IconCorrector>()
				.AddComponent<ResponseValidatorComponent>()
				.AddComponent<TrainPrizesProviderComponent>()
				.AddComponent<SpinStopFooterDecoratorComponent>()
				.AddComponent<MultiEngineWithConfigDefaultReelEngineComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot218RespinWinLinesPlayer>()
				.AddComponent<Slot248Switcher>()
				.AddComponent<FooterUnlockOnIdleComponent>()
				.AddComponent<TotalWinAnimationComponent>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<MultiEngineIconsDrawOrderComponent>()
				.AddComponent<Slot248TrainControllerComponent>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<Slot203JackpotTooltipComponent>()
				.AddComponent<Slot248JackpotsComponent>()
				.AddComponent<Slot248FreeSpinsComponent>()
				.AddComponent<Slot248TrainSoundComponent>();
		}
	}
}
