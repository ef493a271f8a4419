/*
 * Badge sizes for special items, each mapped to a text through its Value attribute.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges
{
    public enum SpecialItemBadgeSize
    {
        [Value("Small")]
        Small,
        [Value("")]
        Regular,
        [Value("Big")]
        Big
    }
}
