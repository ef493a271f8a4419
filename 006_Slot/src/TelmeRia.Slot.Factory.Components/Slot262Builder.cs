/*
 * Sets up slot 262 on the multi-engine base set in the same shape as slot 252. It removes the
 * common wild activator and appends reel-engine, landing, respin counter, sticky-icon,
 * feature-bet, reel-multiplier, scatter game selector, cash-icon, jackpot-tooltip, total-win,
 * free-spin counter, sound and draw-order components. It then places its own jackpot component
 * before the rate-us component.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot252.Footer;
using TelmeRia.Slot.Slot.Slot262.Cash;
using TelmeRia.Slot.Slot.Slot262.FeatureBet;
using TelmeRia.Slot.Slot.Slot262.FreeSpinCounter;
using TelmeRia.Slot.Slot.Slot262.Jackpot;
using TelmeRia.Slot.Slot.Slot262.ReelMultiplier;
using TelmeRia.Slot.Slot.Slot262.Scatter;
using TelmeRia.Slot.Slot.Slot262.StickyIcons;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot262Builder : MultiEngineGameStateMachineIocBuilder<Slot262BuilderModule>
	{
		public Slot262Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

			// Reuses components from slots 137, 155 and 252 alongside its own; only the reel
			// engine gets an explicit 0 argument.
			Bootstrapper
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<LandedIconComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot137RespinCounterPanelComponent>()
				.AddComponent<Slot262StickyIconComponent>()
				.AddComponent<Slot262FeatureBetComponent>()
				.AddComponent<Slot262ReelMultiplierComponent>()
				.AddComponent<Slot262ScatterGameSelectorComponent>()
				.AddComponent<Slot262IconsCashComponent>()
				.AddComponent<Slot155JackpotTooltipComponent>()
				.AddComponent<Slot252TotalWinAnimationComponent>()
				.AddComponent<Slot262FreeSpinCounterComponent>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<MultiEngineIconsDrawOrderComponent>()
				.AddComponent<ConditionalWelcomeSoundComponent>()
				.AddComponent<ConditionalRandomSlotSoundComponent>();
			
			// Anchored on StateMachineRateUsComponent, which this method doesn't add, so the
			// jackpot component is ordered just ahead of it.
			Bootstrapper.InsertBefore<Slot262JackpotComponent, StateMachineRateUsComponent>();
		}
	}
}
