/*
 * Immutable record tying one sticky coin's UI control to two integer keys and an integer value.
 * All of them are set once in the constructor and exposed as read-only properties.
 */
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Ui;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Data
{
    public class Slot401StickyIconData
    {
        public Slot401StickyCoinUiControl StickyUiControl { get; }
        public int Key { get; }
        public int ItemKey { get; }
        public int ItemValue { get; }

        /// <summary>
        /// itemValue defaults to 0 when the caller omits it.
        /// </summary>
        public Slot401StickyIconData(Slot401StickyCoinUiControl stickyUiControl, int key, int itemKey, int itemValue = 0)
        {
            StickyUiControl = stickyUiControl;
            Key = key;
            ItemKey = itemKey;
            ItemValue = itemValue;
        }
    }
}
