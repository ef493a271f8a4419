/*
 * Slot 217 reuses the whole Slot118Builder component setup and changes only the module, to
 * Slot217BuilderModule.
 */
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot217Builder : Slot118Builder<Slot217BuilderModule>
    {
        public Slot217Builder(SlotBootstrapper bootstraper) : base(bootstraper)
        {
        }
    }
}
