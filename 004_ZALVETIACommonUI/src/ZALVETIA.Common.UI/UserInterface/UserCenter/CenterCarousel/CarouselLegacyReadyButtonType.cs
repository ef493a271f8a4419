/*
 * Ready-button labels. Each Value string holds the uppercase text with spaces, so SpinNow maps to
 * SPIN NOW.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    public enum CarouselLegacyReadyButtonType
    {
        [Value("START")]
        Start,

        [Value("SPIN NOW")]
        SpinNow,

        [Value("FILL NOW")]
        FillNow
    }
}
