/*
 * Slot353 reuses the whole Slot326Builder setup and differs only by its Slot353BuilderModule type
 * argument.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot353Builder : Slot326Builder<Slot353BuilderModule>
    {
        public Slot353Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
