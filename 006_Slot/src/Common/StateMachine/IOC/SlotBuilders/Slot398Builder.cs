/*
 * Slot315Builder configured with Slot398BuilderModule; it adds no components of its own.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot398Builder : Slot315Builder<Slot398BuilderModule>
    {
        public Slot398Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
    }
}
