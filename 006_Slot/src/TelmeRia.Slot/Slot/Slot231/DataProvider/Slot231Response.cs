/*
 * Read-only snapshot of one spin for the Slot231 features, built by the response provider. It
 * holds the view reels, average bet, random wild cells, fully wild reels, win multiplier, free
 * spins mode, tickets progressive and respin count. The Is flags are computed on each read, and
 * IsFeatureTriggered is true when random wilds, wild reels or a positive multiplier are present.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot231.DataProvider
{
    public class Slot231Response
    {
        #region Properties

        public ProgressiveState Progressive { get; }
        public List<List<int>> ViewReels { get; }

        public IReadOnlyList<ViewReelIndex> RandomWildViewReelPointers { get; }
        /// <summary>
        /// The provider always passes non-null lists for both wild collections.
        /// </summary>
        public bool IsRandomWilds => RandomWildViewReelPointers.Any();

        public IReadOnlyList<int> RandomWildReelIndexes { get; }
        public bool IsRandomWildReels => RandomWildReelIndexes.Any();

        public int Multiplier { get; }
        /// <summary>
        /// A multiplier of 0 means no multiplier; the provider returns 0 when the response has no
        /// WIN_MULTIPLIER feature.
        /// </summary>
        public bool IsMultiplier => Multiplier > 0;

        public bool IsFeatureTriggered => IsRandomWilds || IsRandomWildReels || IsMultiplier;

        public double AverageBet { get; }
        public int FreeSpinsMode { get; }

        public int RespinsCount { get; }

        #endregion

        #region .ctor

        public Slot231Response(List<List<int>> viewReels, double averageBet, IReadOnlyList<ViewReelIndex> randomWildViewReelPointers, IReadOnlyList<int> randomWildReelIndexes, int multiplier, int freeSpinsMode, ProgressiveState progressive, int respinsCount)
        {
            Progressive = progressive;
            RespinsCount = respinsCount;
            ViewReels = viewReels;
            AverageBet = averageBet;
            RandomWildViewReelPointers = randomWildViewReelPointers;
            RandomWildReelIndexes = randomWildReelIndexes;
            Multiplier = multiplier;
            FreeSpinsMode = freeSpinsMode;
        }

        #endregion
    }
}
