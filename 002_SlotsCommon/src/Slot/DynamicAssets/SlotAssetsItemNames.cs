/*
 * Lower-case item-name constants, each the member's own name in lower case (CloseButton is
 * "closebutton"), so any lookup must match these exact strings.
 */
namespace Slots.Common.Slot.DynamicAssets
{
    public static class SlotAssetsItemNames
    {
        public const string Loading = "loading";
        public const string Background = "background";
        public const string Backtogame = "backtogame";
        public const string Nextprev = "nextprev";
        public const string Page = "page";
        public const string CloseButton = "closebutton";
    }
}
