/*
 * Slot 138 footer that passes its constructor arguments unchanged to the overlay-panel footer and
 * exposes the slot footer's win text node as a public WinText property.
 */
using TelmeRia.Slot.Footer;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot138
{
    internal class Slot138Footer : FooterWithOverlayPanel
    {
        public Slot138Footer(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            string freeSpinCounterName,
            string totalWinTextName,
            Slots.Common.Scene.Resources.IFaceliftFeatureChecker faceliftFeatureChecker) : 
            base(autoSpinEnabled, eventAggregator, freeSpinCounterName, totalWinTextName, faceliftFeatureChecker)
        {
        }

        public BitmapTextNode WinText => SlotFooter.WinText;
    }
}
