/*
 * Reuses the inherited Slot125Builder component setup as is, with Slot202BuilderModule as its
 * module type.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot202Builder : Slot125Builder<Slot202BuilderModule>
    {
        public Slot202Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
