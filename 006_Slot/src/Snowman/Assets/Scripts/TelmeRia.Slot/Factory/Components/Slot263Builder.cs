/*
 * Configures the component set for the Slot263 game on top of the dynamic state-machine builder.
 * The base setup runs first. Then the common wild activator is dropped, and the landing-related
 * components are repositioned relative to components already present. The game's wheel, jackpot,
 * background and sound components are appended last.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot263.Jackpot;
using TelmeRia.Slot.Slot.Slot263.Wheel;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot263Builder : DynamicGameStateMachineIocBuilder<Slot263BuilderModule>
    {
        public Slot263Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs first, so the removal and repositioning below act on the list the base builder
            // has already filled.
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            Bootstrapper.InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
            Bootstrapper
                .AddComponent<Slot263WheelAnticipationComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot263JackpotComponent>()
                .AddComponent<Slot263WheelComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>();
        }
    }
}
