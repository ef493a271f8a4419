/*
 * Binds the generic slot 178 builder to its module, adding no components of its own.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot178;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot178Builder : Slot178Builder<TelmeRia.Slot.BootstrapperModules.Slot178BuilderModule>
    {
        public Slot178Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}
    }
}
