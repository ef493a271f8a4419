/*
 * Slot375 reuses Slot354Builder's whole setup unchanged and adds nothing of its own.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot375Builder : Slot354Builder
    {
        public Slot375Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
