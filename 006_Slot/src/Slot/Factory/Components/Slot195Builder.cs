/*
 * Takes the Slot178Builder component setup unchanged, with Slot195BuilderModule as its module
 * type.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot195Builder : Slot178Builder<Slot195BuilderModule>
    {
        public Slot195Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

    }
}
