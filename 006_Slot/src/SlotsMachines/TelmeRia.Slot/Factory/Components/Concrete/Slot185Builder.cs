/*
 * Sets up slot 185 on the dynamic state-machine builder. After removing the common wild activator,
 * moving the footer and chaining the landing components after ScaleComponent, it places the upper
 * icon draw order after the popup event sender. It then puts a block of slot-specific and shared
 * components ahead of RegularSpinAnimationComponent.
 */
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot185.FarmMarket;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot185;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot185Builder : DynamicGameStateMachineIocBuilder<Slot185BuilderModule>
	{
		public Slot185Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			// Every InsertBefore uses RegularSpinAnimationComponent as its anchor rather than the
			// previous insert, so the calls in that block can be reordered among themselves
			// without losing an anchor. All of them still need that component to be registered
			// already by the base call.
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().MoveBefore<FooterComponent, FooterSoundComponent>().InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>().InsertAfter<UpperOrderedIconsDrawOrderComponent, PopupEventSenderComponent>().InsertBefore<TotalWinAnimationComponent, RegularSpinAnimationComponent>().InsertBefore<AlternativeFreeSpinsBgSoundComponent, RegularSpinAnimationComponent>().InsertBefore<AdditionalFreeSpinsBgComponent, RegularSpinAnimationComponent>().InsertBefore<PuzzleProgressPanelComponent, RegularSpinAnimationComponent>().InsertBefore<Slot185RequestHelperComponent, RegularSpinAnimationComponent>().InsertBefore<Slot185FarmMarketComponent, RegularSpinAnimationComponent>().InsertBefore<Slot185JackpotComponent, RegularSpinAnimationComponent>().InsertBefore<Slot185FreeSpinsAfterBonusComponent, RegularSpinAnimationComponent>().InsertBefore<WelcomeSoundComponent, RegularSpinAnimationComponent>().InsertBefore<RandomSlotSoundsComponent, RegularSpinAnimationComponent>();
		}
	}
}
