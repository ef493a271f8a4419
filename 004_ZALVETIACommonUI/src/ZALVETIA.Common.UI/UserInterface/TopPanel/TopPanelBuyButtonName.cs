/*
 * String constants naming three buy button variants. Because they are const, their values are
 * compiled into calling assemblies, so changing one means rebuilding those callers.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.TopPanel
{
    public static class TopPanelBuyButtonName
    {
        public const string LandscapeBig = "LandscapeBig";
        public const string LandscapeSmall = "LandscapeSmall";
        public const string Portrait = "Portrait";
    }
}
