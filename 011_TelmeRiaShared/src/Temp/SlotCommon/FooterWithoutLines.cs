/*
 * Footer that takes line selection away: InitializeLinesButtons overrides the base setup and
 * either disables or hides the increase and decrease buttons.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;

using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.SlotCommon
{
    public class FooterWithoutLines : SpinStopFooter
    {
        public FooterWithoutLines(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        protected override void InitializeLinesButtons(ISlotFooter footer)
        {
            // While IsLacActive is set, the buttons stay visible but are disabled; otherwise they
            // are hidden. Each button is null-checked independently.
            if (IsLacActive)
            {
                if (SlotFooter.LinesIncreaseButton != null)
                {
                    SlotFooter.LinesIncreaseButton.EnableControl(false);
                }
                if (SlotFooter.LinesDecreaseButton != null)
                {
                    SlotFooter.LinesDecreaseButton.EnableControl(false);
                }
                return;
            }
            if (SlotFooter.LinesIncreaseButton != null)
            {
                SlotFooter.LinesIncreaseButton.SetVisibility(false);
            }
            if (SlotFooter.LinesDecreaseButton != null)
            {
                SlotFooter.LinesDecreaseButton.SetVisibility(false);
            }
        }
    }
}
