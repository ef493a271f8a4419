using System.Linq;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// The icon groups of slot 155 (and 176, made on it). Slot 155 is built like slot 137 (Slot137Constants): 1 is the
    /// scatter, 2 the wild, 3-12 the regular icons, 13-22 the rose (cash) icons that stick in its respins, 23-25 the
    /// jackpot icons. A rose's digit (text) icon is its id + 37 (Slot155IconsValueProvider.RegisterTextIcon reads the
    /// pay table at id - 37); 44-48 are the rose transform icons (Slot155StickyIconComponent); 43 is the blank that
    /// respins replace by a low icon (Slot155NetApiProviderHelper).
    /// </summary>
    internal static class Slot155Helper
    {
        public static readonly int[] RoseStickyIconsIds = Enumerable.Range(13, 10).ToArray();

        public static readonly int[] JackpotStickyIconsIds = { 23, 24, 25 };

        public static readonly int[] AllStickyIconsIds = RoseStickyIconsIds.Concat(JackpotStickyIconsIds).ToArray();

        public static readonly int[] DigitStickyIcons = RoseStickyIconsIds.Select(id => id + 37).ToArray();

        public static readonly int[] TransformIcons = Enumerable.Range(44, 5).ToArray();

        public static readonly int[] LowIcons = Enumerable.Range(8, 5).ToArray();

        public static readonly int[] LandedIcons = AllStickyIconsIds;
    }
}
