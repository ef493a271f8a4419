/*
 * Binds the Slot252 builder to Slot267BuilderModule, inheriting its component setup without
 * changes.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot267Builder : Slot252Builder<Slot267BuilderModule>
    {
        public Slot267Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
