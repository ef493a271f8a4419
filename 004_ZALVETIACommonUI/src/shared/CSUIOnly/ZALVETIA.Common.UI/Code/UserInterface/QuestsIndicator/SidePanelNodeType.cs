/*
 * Side panel node kinds. Only the four indicators carry Value strings; None, SwipeButton and
 * SwipeTooltip have none.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    public enum SidePanelNodeType
    {
        None,

        [Value("Daily")]
        DailyIndicator,

        [Value("Bonus")]
        BonusIndicator,

        [Value("Chase")]
        ChaseIndicator,

        [Value("Flash")]
        FlashIndicator,

        SwipeButton,
        SwipeTooltip
    }
}
