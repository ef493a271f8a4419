/*
 * Slot 360 reuses the slot 305 component list with its own module, then renames the social jackpot
 * components from the 305 name to the 360 name.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot360Builder : Slot305Builder<Slot360BuilderModule>
    {
        public Slot360Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.ReplaceSocialJackpotComponentsWithDifferentName("Slot305MegaJackpot", 
                "Slot360MegaJackpot");
        }
    }
}
