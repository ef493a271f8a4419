/*
 * Binds the Slot238 builder to Slot265BuilderModule, inheriting its component setup without
 * changes.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot265Builder : Slot238Builder<Slot265BuilderModule>
    {
        public Slot265Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
