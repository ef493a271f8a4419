/*
 * Adds a setter for the footer's free-spins text line to the shared footer. It throws
 * ArgumentNullException for null before assigning anything.
 */
using TelmeRia.Slot.Slot.Slot4;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3Footer : Slot4Footer
    {
        public Slot3Footer(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker) :
            base(
                autoSpinEnabled,
                eventAggregator,
                faceliftFeatureChecker)
        {
        }

        public void SetFreeSpinsText(string text)
        {
            // An empty string is accepted and simply blanks the line.
            SlotFooter.FreeSpinsText.TextLineRenderer.Text = text ?? throw new System.ArgumentNullException(nameof(text));
        }
    }
}
