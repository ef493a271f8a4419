/*
 * Builds slot 364 on the slot 275 builder through a generic class constrained to
 * Slot364BuilderModule, with a non-generic subclass that fixes that module. It reorders the base
 * list by moving the controller-base launcher relative to the footer. It then adds a scatter
 * landing sound and jackpot components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot364;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot364Builder : Slot364Builder<Slot364BuilderModule>
    {
        public Slot364Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    public class Slot364Builder<T> : Slot275Builder<T>
        where T : Slot364BuilderModule, new()
    {
        public Slot364Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Runs after the base call, so both named components can come from the base list.
            Bootstrapper
                .MoveBefore<ControllerBaseLauncherComponent, FooterComponent>();

            // The sound component and all three jackpot steps are added in one chain after the
            // reorder.
            Bootstrapper
                .AddComponent<Slot364ScatterLandingSoundComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot364MegaJackpot");
        }
    }
}
