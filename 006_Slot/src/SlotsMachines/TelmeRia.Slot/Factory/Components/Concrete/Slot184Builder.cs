/*
 * Configures slot 184 on the dynamic state-machine builder. It removes the common wild activator,
 * moves the footer ahead of its sound, places the landing components after ScaleComponent and the
 * start popup after the popup event sender. It then appends the win, sound, reel, wheel, jackpot,
 * progress, transition, tooltip and good-fortune components.
 */
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot184;
using TelmeRia.Slot.Slot.Slot184.Jackpot;
using TelmeRia.Slot.Slot.Slot184.Progressive;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot184Builder : DynamicGameStateMachineIocBuilder<Slot184BuilderModule>
	{
		public Slot184Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			// MoveAnimationsAfter comes last so that it can find InfoTooltipComponent, which this
			// same chain appends only a few calls earlier.
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().MoveBefore<FooterComponent, FooterSoundComponent>().InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>().InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>().AddComponent<TotalWinAnimationComponent>().AddComponent<RandomSlotSoundsComponent>().AddComponent<Slot184SoundComponent>().AddComponent<Slot184ReelAnimComponent>().AddComponent<Slot184WheelOfFortuneComponent>().AddComponent<Slot184JackpotComponent>().AddComponent<Slot184ProgressPanelComponent>().AddComponent<Slot184FeatureTransitionComponent>().AddComponent<InfoTooltipComponent>().AddComponent<Slot184GoodFortuneComponent>().MoveAnimationsAfter<InfoTooltipComponent>();
		}
	}
}
