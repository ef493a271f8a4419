/*
 * Free-fall footer whose skip state enables the skip button and resets the max-bet tooltip, with
 * calls to show or hide a skip tooltip.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Footer
{
    internal class FreeFallFooter : FooterWithoutLines
    {
        public FreeFallFooter(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker) { }

        public override void ToSkip()
        {
            // Clears the spin flag before the button changes to its enabled skip state.
            _isSpin = false;
            _spinButton.ToEnabledSkip();
            SlotFooter.MaxBetTooltip_Default();
        }

        public void SkipMessageShow()
        {
            SlotFooter.SkipTooltip_SkipShow();
        }

        public void SkipMessageHide()
        {
            // Hides only when the tooltip is in its "skip_show" state, so a call while it is
            // hidden does nothing.
            if (SlotFooter.SkipTooltip.GetActiveStateId() == "skip_show")
                SlotFooter.SkipTooltip_SkipHide();
        }
    }
}
