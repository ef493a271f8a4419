/*
 * Builds the component list of slot 290 on the multi-engine state machine builder, typed with
 * Slot290BuilderModule. The constructor only hands the bootstrapper to the base, and
 * AddComponentsInternal edits the bootstrapper's list in a fixed order. It keeps the base set,
 * removes three shared components, and places one reel component relative to
 * IconEnumeratorComponent. It then appends the common UI, sound and slot 290 components in two
 * fluent chains, and ends with the default jackpot components.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot290.Response;
using TelmeRia.Slot.Slot.Slot290.Sound.Component;
using TelmeRia.Slot.Slot.Slot290.Slot;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Component;
using TelmeRia.Slot.Slot.Slot290.Scatter.Component;
using TelmeRia.Slot.Slot.Slot290.Character.Component;
using TelmeRia.Slot.Slot.Slot290.FeatureBet.Component;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Components;
using TelmeRia.Slot.Slot.Slot290.Jackpot.Component;
using TelmeRia.Slot.Slot.Slot290.FreeSpins;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot290Builder : MultiEngineGameStateMachineIocBuilder<Slot290BuilderModule>
	{
		public Slot290Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{

		}

		protected override void AddComponentsInternal()
		{
			// This runs first, so the removals and the relative insertion below act on the list as
			// the base call leaves it.
			base.AddComponentsInternal();

			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<StartBonusComponent>()
				.RemoveComponent<AnticipatorsActivatorComponent>()
				;
			// The component is placed against IconEnumeratorComponent instead of at the end, so
			// where it lands depends on where that component already sits in the list.
			Bootstrapper.InsertBefore<Slot290ReverseStartViewReelsComponent, IconEnumeratorComponent>();
			

			// Only this first addition passes an argument, 0; every other addition in both chains
			// passes none.
			Bootstrapper
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
				.AddComponent<PaytablePopupComponent>()
				.AddComponent<StartSlotComponent>()
				.AddComponent<AnticipationComponent>()
				.AddComponent<TotalWinAnimationComponent>()
				.AddComponent<OutOfCoinsComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot290SoundComponent>()
				;
			// These are slot 290's own components, added in this order. They cover the jackpot
			// tooltip, recovery and live counters for free spins and respins, mode switching,
			// background, indicator listeners and character reactions.
			Bootstrapper
				.AddComponent<Slot290JackpotTooltipComponent>()
				.AddComponent<Slot290FreeSpinRecoveryCounterComponent>()
				.AddComponent<Slot290ReSpinsRecoveryCounterComponent>()
				.AddComponent<Slot290FreeSpinCounterComponent>()
				.AddComponent<Slot290ReSpinUpdateCounterComponent>()
				.AddComponent<Slot290ReSpinCounterComponent>()
				.AddComponent<Slot290HideCounterComponent>()
				.AddComponent<MultiModeSwitcherInitComponent>()
				.AddComponent<Slot290CustomBackgroundComponent>()
				.AddComponent<Slot290ClearScatterCountersComponent>()
				.AddComponent<Slot290IndicatorInitComponent>()
				.AddComponent<Slot290FeatureBetUpdatedComponent>()
				.AddComponent<Slot290IndicatorPressListenerComponent>()
				.AddComponent<Slot290IndicatorAutoSpinEventsComponent>()
				.AddComponent<Slot290IndicatorButtonStopListenComponent>()
				.AddComponent<Slot290IndicatorButtonListenComponent>()
				.AddComponent<Slot290JackpotBonusListenerComponent>()
				.AddComponent<Slot290JackpotWinListenerComponent>()
				.AddComponent<Slot290CharacterWinComponent>()
				.AddComponent<Slot290CharacterReSpinsIdleComponent>()
				.AddComponent<Slot290CharacterMissComponent>()
				.AddComponent<Slot290CharacterIdleComponent>()
				.AddComponent<Slot290EndOfFreeSpinsFooterLockComponent>()
				;
			Bootstrapper.AddDefaultJackpotComponents();
		}
	}
}
