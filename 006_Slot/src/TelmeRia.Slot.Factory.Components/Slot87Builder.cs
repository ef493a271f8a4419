/*
 * Runs the shared setup of the dynamic container-backed builder for Slot87, then removes the
 * common wild activator and appends the V3 start-slot animation.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Components.StartSlot;

    public class Slot87Builder : DynamicGameStateMachineIocBuilder<Slot87BuilderModule>
    {
        public Slot87Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.AddComponent<StartSlotAnimationV3Component>();
        }
    }
}
