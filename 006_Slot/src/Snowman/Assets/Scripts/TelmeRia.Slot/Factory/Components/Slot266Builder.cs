/*
 * Binds the Slot242 builder to Slot266BuilderModule, inheriting its component setup without
 * changes.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot266Builder : Slot242Builder<Slot266BuilderModule>
    {
        public Slot266Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
