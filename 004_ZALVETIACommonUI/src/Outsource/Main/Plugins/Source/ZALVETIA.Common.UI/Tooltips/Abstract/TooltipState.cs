/*
 * Screens a tooltip can belong to, each with a text key. Map uses "MapPage".
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.Tooltips.Abstract
{
    public enum TooltipState
    {
        [Value("Album")]
        Album,
        [Value("TopPanel")]
        TopPanel,
        [Value("MapPage")]
        Map
    }
}
