/*
 * Closes the generic Slot377Builder base over Slot377MaasBuilderModule and passes the bootstrapper
 * through unchanged.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Slot.Slot.Slot377.Module;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot377Builder : Slot377Builder<Slot377MaasBuilderModule>
    {
        public Slot377Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {

        }
    }
}
