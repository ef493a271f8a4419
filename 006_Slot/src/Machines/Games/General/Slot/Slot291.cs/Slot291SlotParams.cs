/*
 * Uses the Slot221 parameters unchanged, except that the global provider factory is turned on.
 */
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot291
{
    public class Slot291SlotParams : Slot221SlotParams
    {
        public Slot291SlotParams()
        {
            UseGlobalProviderFactory = true;
        }
    }
}
