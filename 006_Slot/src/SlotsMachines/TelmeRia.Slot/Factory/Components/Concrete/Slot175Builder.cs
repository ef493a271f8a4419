/*
 * Configures the component list for slot 175 on top of the dynamic state-machine builder. After
 * the base registrations it drops the common wild activator, moves the footer ahead of its sound
 * component, and threads the landing, jackpot and popup components in after fixed anchors. It then
 * appends the remaining components and finally moves animations after the sticky-icon component.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot175;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot175Builder : DynamicGameStateMachineIocBuilder<Slot175BuilderModule>
	{
		public Slot175Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			// Runs first because none of the anchors named below, such as ScaleComponent and
			// PopupEventSenderComponent, is added here, so they must already be registered.
			base.AddComponentsInternal();
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().MoveBefore<FooterComponent, FooterSoundComponent>().InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>().InsertAfter<Slot175JackpotComponent, CompositeLandingAnimatorComponent>().InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>().AddComponent<BaseActionPlanBuilderComponent>().AddComponent<StickyIconsDrawOrderComponent>().AddComponent<TotalWinAnimationComponent>().AddComponent<AutoSpinsFreeSpinsSoundComponent>().AddComponent<AdditionalFreeSpinsBgComponent>().AddComponent<RandomSlotSoundsComponent>().AddComponent<Slot175NudgingComponent>().AddComponent<Slot175StickyIconComponent>().MoveAnimationsAfter<Slot175StickyIconComponent>();
		}
	}
}
