/*
 * Reuses the Slot221 builder with Slot221's own module type, adding nothing.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot244Builder : Slot221Builder<Slot221BuilderModule>
    {
        public Slot244Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
