/*
 * Configures slot 330 by reusing the Slot317 builder with its own module. After the base
 * registration, it passes the "Slot317MegaJackpot" and "Slot330MegaJackpot" names to
 * ReplaceSocialJackpotComponentsWithDifferentName.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot330Builder : Slot317Builder<Slot330BuilderModule>
    {
        public Slot330Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.ReplaceSocialJackpotComponentsWithDifferentName("Slot317MegaJackpot", "Slot330MegaJackpot");
        }
    }
}
