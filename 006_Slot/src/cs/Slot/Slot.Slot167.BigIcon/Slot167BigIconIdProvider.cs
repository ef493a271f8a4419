/*
 * Supplies the fixed big-icon ids 3, 4 and 5 through the Slot121 provider interface, as a new list
 * on every call.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot121.BigIcon;

namespace TelmeRia.Slot.Slot.Slot167.BigIcon
{
    public class Slot167BigIconIdProvider : ISlot121BigIconIdProvider
    {
        public IEnumerable<int> GetIcons() =>
            new List<int>
            {
                3,
                4,
                5
            };
    }
}
