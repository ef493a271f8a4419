/*
 * Shows the awarded free-spin count in the footer's total-win text when general free spins start,
 * and turns on the free-spin footer texts. A count of zero or less leaves the text empty, and a
 * null response leaves the footer untouched.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot370.Animations
{
    internal class Slot370TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        public Slot370TotalWinAnimationComponentNew(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker) 
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
        }

        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
            if (spinResponse != null)
            {
                // The total-win text shows the free-spin amount formatted with comma separators.
                Footer.TotalWinText.TextRenderer.Text = spinResponse.FreeSpinsAmount > 0
                    ? spinResponse.FreeSpinsAmount.ToCommaSeparatedString()
                    : "";
                
                Footer.SetActiveFreeSpinsTexts(true);
            }
        }
    }
}
