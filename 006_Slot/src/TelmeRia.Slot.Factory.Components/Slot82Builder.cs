/*
 * Defines the Slot82 component list. The generic builder takes the container module as T, so a
 * derived module can reuse the same components, and the plain class at the end fixes T to
 * Slot82BuilderModule. After the shared setup it drops the common wild activator, moves the footer
 * before the footer sound and chains two inserts.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Popups.ExtraWin.Components;
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot82;
    using TelmeRia.Slot.Components.StartSlot;

    /// <summary>
    /// The new() constraint requires T to have a public parameterless constructor.
    /// </summary>
    public class Slot82Builder<T> : DynamicGameStateMachineIocBuilder<T> where T : Slot82BuilderModule, new()
    {
        public Slot82Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // The second insert anchors on the stacked animation type that the first call inserts,
            // so these two calls must keep this order.
            Bootstrapper
                .InsertAfter<Slot82SingleStackedAnimComponent<Slot82StackedAnimationComponent>,
                    StateMachineFreeDoubleXpComponent>()
                .InsertAfter<StartSlotAnimationV3Component, Slot82SingleStackedAnimComponent<Slot82StackedAnimationComponent>>();
        }
    }

    public class Slot82Builder : Slot82Builder<Slot82BuilderModule>
    {
        public Slot82Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
