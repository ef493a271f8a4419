/*
 * Follows the same pattern as Slot373Builder on the Slot364 setup, adding the Slot373 free-spins
 * counter and renaming the mega jackpot group to Slot374MegaJackpot.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot373.FreeSpins.Counter;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot374Builder : Slot364Builder<Slot374BuilderModule>
    {
        public Slot374Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The counter type is the Slot373 one shared with Slot373Builder, so only the module
            // and the jackpot name differ between the two.
            Bootstrapper
                .AddComponent<Slot373FreeSpinsCounterComponent>()
                .ReplaceSocialJackpotComponentsWithDifferentName("Slot364MegaJackpot", "Slot374MegaJackpot");
        }
    }
}
