/*
 * Slot 220 reuses Slot189Builder unchanged and supplies only Slot220BuilderModule as its module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot220Builder : Slot189Builder<Slot220BuilderModule>
    {
        public Slot220Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
