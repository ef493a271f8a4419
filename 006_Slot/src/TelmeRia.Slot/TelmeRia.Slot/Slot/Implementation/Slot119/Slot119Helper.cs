/*
 * Shared constants for Slot119: grid size, engine indexes, icon ids, jackpot icon counts,
 * animation and slot names and fake icon id lists. It also has a helper that derives the number of
 * wild reels from a spin response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot119
{
    public static class Slot119Helper
    {
        public const int LineCount = 3;
        public const int ReelCount = 5;

        public const int RegularEngineIndex = 0;
        public const int FreeEngineStartIndex = 1;
        public const int FreeEnginesCount = 4;

        public const int ScatterIconId = 1;
        public const int WildIconId = 2;
        public const int MoreBuffaloIconId = 28;
        public const int JackpotIconId = 29;
        
        public const int MinorJackpotIconsCount = 1;
        public const int MajorJackpotIconsCount = 2;
        public const int GrandJackpotIconsCount = 3;
        public const string MinorJackpotAnimName = "minor";
        public const string MajorJackpotAnimName = "major";
        public const string GrandJackpotAnimName = "grand";

        public const int JackpotProgressiveStateStartId = 1;
        public const int FreeSpinsProgressiveIconId = 14;
        public const int FreeSpinsProgressiveIconFakeId = 33;
        public const int FreeSpinsWildIconId = 16;
        public const int FreeSpinsProgressiveStateId = 0;

        public const int ProgressiveIconFlyDelay = 300;

        public const string Anim1Name = "anim_1";
        public const string Anim2Name = "anim_2";
        public const string Anim3Name = "anim_3";
        public const string Show1Name = "show_1";
        public const string Show2Name = "show_2";
        public const string HoleName = "hole";
        public const string HoleWithCoinsName = "hole_with_coins";
        public const string DimmedSlotName = "dimmed_top_slot";

        public static readonly int[] FreeSpinsSlotsPassOrder = {3, 1, 2, 4};
        public static readonly int[] RegularSpinFakeIcons = {3, 4, 5, 6, 7, 8, 9, 10, 11, 12};
        public static readonly int[] FreeSpinsFakeIcons = {16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26};

        /// <summary>
        /// Returns 0 when the response is null, has an empty FreeSpins list, or has null or empty
        /// ActiveGameZones. Otherwise it returns the first active game zone minus one, so a zone
        /// value of 3 gives 2 wild reels. FreeSpins itself is dereferenced without a null check.
        /// </summary>
        public static int GetWildReelsCount(SpinResponse current)
        {
            if (current == null 
                || current.FreeSpins.Count == 0 
                || current.ActiveGameZones == null
                || current.ActiveGameZones.Count == 0)
            {
                return 0;
            }
            
            // A first zone of 0 yields -1; Slot119IconEnumerator.EnableWildReels treats any count
            // of zero or less as no wild reels.
            return current.ActiveGameZones[0] - 1;
        }
    }
}
