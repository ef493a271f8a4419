/*
 * Shared layout numbers and icon-id tables for the Slot210 reels: reel and row counts, which reels
 * are short, the tall icon ids and their idle forms, the ids that turn into wilds, and the
 * free-spin defaults. Other Slot210 classes read these directly. The icon enumerator filters
 * starting reels with WildIconId, TallIconsIds and LowIconIds, the flying-icons component matches
 * cells against IconsToWild, and the helper falls back to DefaultFreeSpinsCount.
 */
namespace TelmeRia.Slot.Slot.Slot210
{
    public class Slot210Constants
    {
        public const int ReelsCount = 5;
        public const int LinesCount = 4;
        public const int ShortReelLinesCount = 3;
        public const int FirstShortReelIndex = 1;
        public const int MiddleReel = 2;
        public const int SecondShortReelIndex = 3;
        public const int TallIconHeight = 3;
        public const int TallIconWidth = 1;
        /// <summary>
        /// Built from the two index constants, so it holds reels 1 and 3.
        /// </summary>
        public static readonly int[] ShortReels = { FirstShortReelIndex, SecondShortReelIndex };
        public static readonly int[] LowIconIds = { 9, 10, 11, 12, 13, 14, 15, 16, 17 };
        public static readonly int[] IconsToWild = { 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 };
        public static readonly int[] TallIconsIds = { 3, 5, 4, 6, 29, 31, 30, 32 };
        public const int WildIconId = 2;
        public const int BeastTallIconId = 4;
        public const int PrinceTallIconId = 6;
        public const int BeautyBlueTallIconId = 3;
        public const int BeautyWhiteTallIconId = 5;
        /// <summary>
        /// Adding this offset to each static tall id gives its idle id: 3+26=29, 5+26=31, 4+26=30
        /// and 6+26=32.
        /// </summary>
        public const int AnimTallsOffset = 26;
        public const int IdleBeautyBlueTallIconId = 29;
        public const int IdleBeautyWhiteTallIconId = 31;
        public const int IdleBeastTallIconId = 30;
        public const int IdlePrinceTallIconId = 32;
        public const string AnimIconsHolder = "anim_icons_holder_0";
        public const string StaticIconsHolder = "icons_holder";
        /// <summary>
        /// Used by Slot210Helper.UpdateFreeSpinsCount when the paytable has no entry with id
        /// FreeSpinsPaytableId.
        /// </summary>
        public const int DefaultFreeSpinsCount = 10;
        public const int FreeSpinsPaytableId = 29;
    }
}
