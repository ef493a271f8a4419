/*
 * Reuses the Slot253 builder with Slot253BuilderModule itself, so its setup matches that game's.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot274Builder : Slot253Builder<Slot253BuilderModule>
    {
        public Slot274Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
