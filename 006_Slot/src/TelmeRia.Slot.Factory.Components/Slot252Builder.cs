/*
 * Sets up slot 252 on the multi-engine base set. It removes the common wild activator and appends
 * reel-engine, sticky-icon, respin, cash-icon, total-win, jackpot-tooltip, landing and sound
 * components. It then places the slot 252 jackpot component directly before the rate-us component.
 * The generic form takes any multi-engine module type, and the closed class binds it to the slot
 * 252 module.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot204.Jackpot;
using TelmeRia.Slot.Slot.Slot252.Footer;
using TelmeRia.Slot.Slot.Slot252.Jackpot;
using TelmeRia.Slot.Slot.Slot252.StickyIcons;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot252Builder : Slot252Builder<Slot252BuilderModule>
	{
		public Slot252Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }
	}

	public class Slot252Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
		where TModule : MultiEngineComponentsBuilderModule, new()
	{
		public Slot252Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			// The removal and every addition share one fluent chain, so they run in the order
			// written.
			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<Slot252StickyIconComponent>()
				.AddComponent<Slot137RespinCounterPanelComponent>()
				.AddComponent<Slot137IconsCashComponent>()
				.AddComponent<Slot252TotalWinAnimationComponent>()
				.AddComponent<Slot204JackpotTooltipComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<ConditionalRandomSlotSoundComponent>()
				.AddComponent<ConditionalWelcomeSoundComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>();
			
			// Anchored on StateMachineRateUsComponent, which this method never adds itself, so the
			// jackpot component is ordered just ahead of the rate-us component.
			Bootstrapper.InsertBefore<Slot252JackpotComponent, StateMachineRateUsComponent>();
		}
	}
}
