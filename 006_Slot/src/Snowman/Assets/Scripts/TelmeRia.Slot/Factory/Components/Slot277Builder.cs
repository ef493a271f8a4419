/*
 * Binds the generic Slot277Builder to Slot277BuilderModule, inheriting its setup without changes.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot277Builder : Slot277Builder<Slot277BuilderModule>
    {
        public Slot277Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
