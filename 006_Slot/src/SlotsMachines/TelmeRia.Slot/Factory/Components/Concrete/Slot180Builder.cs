/*
 * Builds slot 180's component list on the dynamic state-machine builder in three stages. First the
 * footer is moved ahead of its sound component, then the anticipator and common wild activators
 * are removed, and then one long chain inserts the slot's own and shared components at fixed
 * positions.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot180;
using TelmeRia.Slot.Slot.Slot180.ProgressPanel;
using TelmeRia.Slot.Slot.Slot180.RandomFeatures;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.RandomFeature;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot180Builder : DynamicGameStateMachineIocBuilder<Slot180BuilderModule>
	{
		public Slot180Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			base.Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
			base.Bootstrapper.RemoveComponent<AnticipatorsActivatorComponent>().RemoveComponent<CommonWildActivatorComponent>();
			// Each InsertAfter names the component inserted just before it as its anchor, so the
			// calls form two runs. One run starts after ScaleComponent and ends at
			// CompositeLandingAnimatorComponent; the other starts after ReelsTouchAreaComponent.
			// Moving a call ahead of the one that inserts its anchor would name an anchor not yet
			// in the list.
			base.Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<Slot180LandedIconComponent, LandedIconComponent>().InsertAfter<CompositeLandingAnimatorComponent, Slot180LandedIconComponent>().InsertAfter<Slot180RespinComponent, ReelsTouchAreaComponent>().InsertAfter<Slot180SubstituteWildComponent, Slot180RespinComponent>().InsertAfter<Slot180CashPayPopupComponent, Slot180SubstituteWildComponent>().InsertAfter<TotalWinAnimationComponent, Slot180CashPayPopupComponent>().InsertAfter<AdditionalFreeSpinsBgComponent, TotalWinAnimationComponent>().InsertAfter<Slot144WildIconAnimationComponent, AdditionalFreeSpinsBgComponent>().InsertAfter<RandomFeatureComponent<IRandomFeatureItem>, Slot144WildIconAnimationComponent>().InsertAfter<Slot180FadeComponent, RandomFeatureComponent<IRandomFeatureItem>>().InsertAfter<Slot180ProgressPanelComponent, Slot180FadeComponent>().InsertAfter<Slot180TooltipComponent, Slot180ProgressPanelComponent>().InsertAfter<AutoSpinsFreeSpinsSoundComponent, Slot180TooltipComponent>().InsertAfter<Slot180WelcomeSoundComponent, AutoSpinsFreeSpinsSoundComponent>().InsertAfter<RandomSlotSoundsComponent, Slot180WelcomeSoundComponent>();
		}
	}
}
