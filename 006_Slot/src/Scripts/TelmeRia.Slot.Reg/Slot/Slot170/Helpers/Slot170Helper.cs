/*
 * Exposes the shared sticky icon helper and reports which engine indexes are respin engines.
 */
using TelmeRia.Slot.Interfaces;

namespace TelmeRia.Slot.Slot.Slot170.Helpers
{
    internal class Slot170Helper : IRespinHelper
    {
        public Slot170Helper(IStickyIconHelper stickyIconHelper)
        {
            StickyIconHelper = stickyIconHelper;
        }

        public IStickyIconHelper StickyIconHelper { get; }

        public bool IsRespinEngine(int index)
        {
            // Every index except 0 and 5 is treated as a respin engine.
            return index != 0 && index != 5;
        }
    }
}
