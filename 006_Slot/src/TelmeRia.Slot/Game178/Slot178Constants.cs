/*
 * Holds the fixed values for game 178: grid size, icon ids, state names and the lookup tables used
 * by the reel, footer, video and start-game code. Several lists are built from ranges, so one id
 * can sit in more than one set; for example, 23..27 are in both MightyCashIds and JackpotIconIds.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot178
{
    public static class Slot178Constants
    {
        public const int ReelCount = 5;
        public const int LineCount = 4;
        public const int RegularEngineIndex = 0;
        public const int AnimEngineIndex = 5;
        public const int RegularSlotMode = 0;
        public const int RespinSlotMode = 1;

        public const int ScatterIconId = 1;
        public const int ScatterSubstituteIconId = 32;
        public const int WildIconId = 2;
        public const int EmptyIcon = 28;

        public const int BurstWildIconId = 33;
        public const int DuplicateIconIndexInterval = 31;

        public const int ReplacedWildIconMinId = 34;
        public const int ReplacedWildIconMaxId = 43;

        /// <summary>
        /// Ids 13 through 27. When a respin round is active, the start-game converter keeps these
        /// icons and blanks every other cell.
        /// </summary>
        public static readonly List<int> MightyCashIds = Enumerable.Range(13, 15).ToList();
        /// <summary>
        /// Each cash id is shifted by DuplicateIconIndexInterval, giving 44 through 58; subtracting
        /// 31 from one of these gives back its base id.
        /// </summary>
        public static readonly int[] MightyAnimCashIds = MightyCashIds.Select(i => i + DuplicateIconIndexInterval).ToArray();

        public static readonly int[] JackpotIconIds = Enumerable.Range(23, 5).ToArray();

        public static readonly int[] LandingIds = {ScatterIconId, BurstWildIconId, ScatterSubstituteIconId};

        public const string TriggerState = "trigger";
        public const string IdleRespinSate = "idle_respins";
        public const string AnimationPrefix = "pot_";

        public const byte MinUniquelyCountStickyIcon = 6;
        /// <summary>
        /// 5 reels times 4 lines gives 20 cells.
        /// </summary>
        public const int TotalCountCells = ReelCount * LineCount;

        public const string JackpotItemIdPrefix = "jackpot_";
        public const int JackpotCount = 5;

        /// <summary>
        /// Maps a denomination index to its animation name. Index 1 gives "pot_5", the same name
        /// that Slot178DeinitSlotVideosComponent builds as pot_{6 - denomination}.
        /// </summary>
        public static readonly Dictionary<int, string> IconStates = new Dictionary<int, string>
        {
            {0, $"{AnimationPrefix}6"},
            {1, $"{AnimationPrefix}5"},
            {2, $"{AnimationPrefix}4"}
        };

        public static readonly Dictionary<int, string> JackpotIconStates = new Dictionary<int, string>
        {
            {23, "mini"},
            {24, "minor"},
            {25, "major"},
            {26, "super"},
            {27, "grand"}
        };

        public static readonly Dictionary<int, Slot178SoundType> JackpotIconSoundTypes = new Dictionary<int, Slot178SoundType>
        {
            {23, Slot178SoundType.Mini},
            {24, Slot178SoundType.Minor},
            {25, Slot178SoundType.Major},
            {26, Slot178SoundType.Super},
            {27, Slot178SoundType.Grand}
        };

        public static readonly int[] FirstReelIconIds = Enumerable.Range(3, 5).ToArray();

        public static readonly List<int> LowIconIds = Enumerable.Range(8, 5).ToList();
        /// <summary>
        /// This is the same list instance as LowIconIds, so changing one changes the other.
        /// </summary>
        public static readonly List<int> SubstitutingIcons = LowIconIds;
        /// <summary>
        /// Ids 13 through 31. Outside respins, each of these in the opening reels is replaced by a
        /// random low icon.
        /// </summary>
        public static readonly List<int> IconsForSubstituteOnStartGame = Enumerable.Range(13, 19).ToList();

        public static readonly IList<int> SelectScatterMiniGameIds = new List<int>
        {
            ScatterIconId,
        };
        /// <summary>
        /// Indexes 0 through 4, one per jackpot.
        /// </summary>
        public static readonly IEnumerable<int> JackpotRange = Enumerable.Range(0, JackpotCount).ToArray();
    }
}
