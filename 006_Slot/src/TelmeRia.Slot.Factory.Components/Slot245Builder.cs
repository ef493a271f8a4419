/*
 * Configures slot 245 on the multi-engine state-machine base set. After the base components are
 * registered, it drops the common wild activator and splices reel-engine, popup and landing
 * components in next to existing anchors. It then appends the game's panels, sounds, cash icons
 * and jackpot-data components, reorders two popup components, and adds the default jackpot
 * components. Each step depends on the earlier ones, because later calls anchor on components
 * registered before them.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot245;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot245Builder : MultiEngineGameStateMachineIocBuilder<Slot245BuilderModule>
	{
		public Slot245Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			// Runs first so the removals, insertions and moves below find the base components in
			// place.
			base.AddComponentsInternal();

			Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
			
			// Each InsertAfter places its first type right after its second. The last one anchors
			// on LandedIconComponent, so it must stay after the insert that adds it.
			Bootstrapper.InsertAfter<
					MultiEngineWithConfigDefaultReelEngineComponent,
					ReelEngineComponentBase>()
				.InsertAfter<
					StartSlotPopupComponent,
					PopupEventSenderComponent>()
				.InsertAfter<LandedIconComponent, 
					ScaleComponent>()
				.InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();

			Bootstrapper.AddComponent<CustomBackgroundComponent>()
				.AddComponent<TotalWinAnimationComponentNew>()
				.AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<Slot124OrdinaryNudgingComponent>()
				.AddComponent<CashIconsComponent<Slot178IconsValueProvider>>()
				.AddComponent<Slot245JackpotMultiplierDataProviderComponent>()
				.AddComponent<InfoTooltipComponent>()
				.AddComponent<Slot245RespinCounterPanelComponent>()
				.AddComponent<Slot245ReSpinCollapsingWinAmountComponent>();

			// Both anchors exist only once the AddComponent chain above has run. The second move
			// anchors on RateUs just after RateUs itself was moved, so the two end up back to back
			// after the draw-order component.
			Bootstrapper
				// FD double and RateUs were moved after sticky icons draw order component
				// to show these popups after winline animation
				.MoveAfter<StateMachineRateUsComponent, MultiEngineStickyIconsDrawOrderComponent>()
				.MoveAfter<StateMachineFreeDoubleXpComponent, StateMachineRateUsComponent>();

			// Called last, after all ordering above is settled.
			Bootstrapper.AddDefaultJackpotComponents();
		}
	}
}
