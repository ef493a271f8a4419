using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Constants of slot 214: the server progressive ids of its left and right slots (respin, free spins, bonus: the
    /// bonus one the highest), the scene nodes of its two free spins modes, and the names of its wild conditions; its
    /// engines (the left and right regular slots 0 and 1, the free spins slot 2), its wilds, the icons that fill the
    /// progress panels and the big icons that the free spins reels show for the common ones. The icon ids of the last
    /// three are guesses: the wilds 2, 14 (the left slot's, as its wild reel) and 18 (the right slot's, as its random
    /// wild); the progress icons the two slots' wilds; the big icons 24-33 for the common 3-12, the ids that
    /// Slot214InactiveIconsComponent counts in the free spins.
    /// </summary>
    public static class Slot214Constants
    {
        /// <summary>The left slot's progressives: respin, free spins, bonus.</summary>
        public static readonly IList<int> LeftProgressiveIds = new List<int> { 0, 1, 2 };

        /// <summary>The right slot's progressives: respin, free spins, bonus.</summary>
        public static readonly IList<int> RightProgressiveIds = new List<int> { 3, 4, 5 };

        /// <summary>The engines of the two regular slots (left, right); engine 2 is the free spins slot.</summary>
        public static readonly IList<int> RegularEngineIds = new List<int> { 0, 1 };

        public static readonly List<int> WildIconIds = new List<int> { 2, 14, 18 };

        public static readonly List<int> ProgressiveIconIds = new List<int> { 14, 18 };

        /// <summary>The big icon that the free spins reels show for each common icon (3-12: 24-33).</summary>
        public static readonly IDictionary<int, int> BigIconsIds = new Dictionary<int, int>
        {
            { 3, 24 }, { 4, 25 }, { 5, 26 }, { 6, 27 }, { 7, 28 }, { 8, 29 }, { 9, 30 }, { 10, 31 }, { 11, 32 }, { 12, 33 }
        };

        public const string SherlockSpinsSceneId = "sherlock_spins_scene";
        public const string IreneSpinsSceneId = "irene_spins_scene";

        public const string RandomWildActive = nameof(RandomWildActive);
        public const string WalkingWildActive = nameof(WalkingWildActive);
    }
}
