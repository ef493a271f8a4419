/*
 * Slot 358 reuses the slot 309 builder unchanged and supplies only its own module type.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{

    public class Slot358Builder : Slot309Builder<Slot358BuilderModule>
    {
        public Slot358Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }   
    }

}
