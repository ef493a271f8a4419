/*
 * Reuses the generic Slot111Builder with Slot126BuilderModule and adds no component changes of its
 * own.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot126Builder : Slot111Builder<Slot126BuilderModule>
    {
        public Slot126Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
