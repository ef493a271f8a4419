/*
 * Builds the Slot369 machine's component list on the dynamic state-machine builder. After the base
 * defaults, four base components are removed and shared popup, landing, sound and start-game
 * components are appended. The Slot369 wheel, free-spins win animation and counter follow, then
 * jackpots under Slot369MegaJackpot and the Maas configuration. Fast-spin components come last,
 * through a virtual hook, and each one is gated on the FastSpins feature.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot369;
using TelmeRia.Slot.Slot.Slot369.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot369.Modules;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot369Builder : DynamicGameStateMachineIocBuilder<Slot369BuilderModule>
    {
        public Slot369Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // This runs before the removals so that they apply to the base builder's
            // registrations.
            base.AddComponentsInternal();

            // Unlike the multi-engine builders in this folder, this one also drops
            // PopupEventSenderComponent.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            Bootstrapper
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<BaseLandingAnimationComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<Slot369UpdateStartGameDataComponent>();
            // The Slot369-specific components sit in their own chain after the shared ones, so
            // they are added later.
            Bootstrapper
                .AddComponent<Slot369WheelComponent>()
                .AddComponent<Slot369FreeSpinsTotalWinAnimationComponent>()
                .AddComponent<Slot369FreeSpinsCounterComponent>();

            // ConfigureMaasComponents closes the chain after the jackpot groups.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot369MegaJackpot")
                .ConfigureMaasComponents();

            // This is called last, so an override in a subclass runs after every other component
            // in this method has been added.
            AddFastSpinComponents();
        }

        /// <summary>
        /// Registers four fast-spin components (button visibility, button animation, spin logic and
        /// idling) as separate conditional registrations, and a subclass can override it to change
        /// them. All four use the general FeatureType.FastSpins check, unlike Slot371Builder, which
        /// passes a machine-specific flag.
        /// </summary>
        protected virtual void AddFastSpinComponents()
        {
            // BuildComponentRegistration starts a registration, AvailableWithSegmentCondition
            // attaches a lambda that asks the feature checker whether FastSpins is enabled, and
            // BuildRegistration completes it. The same three steps repeat below.
            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonVisibilityComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(FeatureType.FastSpins))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonAnimationComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(FeatureType.FastSpins))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinSpinLogicComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(FeatureType.FastSpins))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinIdlingComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(FeatureType.FastSpins))
                .BuildRegistration();
        }
    }
}
