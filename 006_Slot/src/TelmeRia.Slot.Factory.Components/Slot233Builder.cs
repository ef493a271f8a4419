/*
 * Reuses the Slot189 builder, closed over Slot233BuilderModule, without changes, so Slot233 gets
 * the Slot189 component list with its own module type.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot233Builder : Slot189Builder<Slot233BuilderModule>

    {
        public Slot233Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
