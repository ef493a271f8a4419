/*
 * Reuses the Slot150 builder unchanged, closed over Slot226BuilderModule, so every component comes
 * from that builder.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot226Builder : Slot150Builder<Slot226BuilderModule>
    {
        public Slot226Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
