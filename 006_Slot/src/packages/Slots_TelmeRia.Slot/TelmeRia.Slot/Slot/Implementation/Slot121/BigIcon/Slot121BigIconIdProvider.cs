/*
 * Supplies Slot121Constants.BigIcons as the ids the limitation decorator lets through.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot121.BigIcon
{
    public class Slot121BigIconIdProvider : ISlot121BigIconIdProvider
    {
        public IEnumerable<int> GetIcons()
        {
            return Slot121Constants.BigIcons;
        }
    }
}
