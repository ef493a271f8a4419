/*
 * Slot341 reuses the whole Slot275Builder setup and differs only by its Slot341BuilderModule type
 * argument.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot341Builder : Slot275Builder<Slot341BuilderModule>
    {
        public Slot341Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
