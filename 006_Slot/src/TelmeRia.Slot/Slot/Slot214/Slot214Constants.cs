using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Constants of slot 214: the server progressive ids of its left and right slots (respin, free spins, bonus: the
    /// bonus one the highest), the scene nodes of its two free spins modes, and the names of its wild conditions.
    /// </summary>
    public static class Slot214Constants
    {
        /// <summary>The left slot's progressives: respin, free spins, bonus.</summary>
        public static readonly IList<int> LeftProgressiveIds = new List<int> { 0, 1, 2 };

        /// <summary>The right slot's progressives: respin, free spins, bonus.</summary>
        public static readonly IList<int> RightProgressiveIds = new List<int> { 3, 4, 5 };

        public const string SherlockSpinsSceneId = "sherlock_spins_scene";
        public const string IreneSpinsSceneId = "irene_spins_scene";

        public const string RandomWildActive = nameof(RandomWildActive);
        public const string WalkingWildActive = nameof(WalkingWildActive);
    }
}
