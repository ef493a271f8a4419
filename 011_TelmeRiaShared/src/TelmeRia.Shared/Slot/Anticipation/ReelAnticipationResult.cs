/*
 * Holds one reel's anticipation as values set once in the constructors and never changed. The two
 * public constructors chain down to the internal one, adding an empty line index list and a
 * successful flag, so only code in this assembly can make an unsuccessful result.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>The anticipation of one reel: the icons that are waited for and the ones already on the reels.</summary>
    public class ReelAnticipationResult : IReelAnticipationResult
    {
        public int ReelIndex { get; }

        public IList<int> AnticipatedLineIndexes { get; }

        public IList<int> AnticipatedIcons { get; }

        public bool IsAnticipationSuccessful { get; }

        public IList<IconIndex> IconsOnReels { get; }

        /// <summary>
        /// No constructor sets this apart from the reel index, so a result for reel 2 also plays on
        /// reel 2.
        /// </summary>
        public int PlayOnCustomReel { get; }

        public ReelAnticipationResult(int reelIndex, IList<int> anticipatedIcons, IList<IconIndex> iconsOnReels)
            : this(reelIndex, anticipatedIcons, iconsOnReels, new List<int>())
        {
        }

        public ReelAnticipationResult(int reelIndex, IList<int> anticipatedIcons, IList<IconIndex> iconsOnReels,
            IList<int> anticipatedLineIndexes)
            : this(reelIndex, anticipatedIcons, iconsOnReels, anticipatedLineIndexes, true)
        {
        }

        /// <summary>
        /// The composite controller falls back to the first controller's result on a reel only when
        /// no result there is successful.
        /// </summary>
        internal ReelAnticipationResult(int reelIndex, IList<int> anticipatedIcons, IList<IconIndex> iconsOnReels,
            IList<int> anticipatedLineIndexes, bool isAnticipationSuccessful)
        {
            ReelIndex = reelIndex;
            AnticipatedIcons = anticipatedIcons;
            IconsOnReels = iconsOnReels;
            AnticipatedLineIndexes = anticipatedLineIndexes;
            IsAnticipationSuccessful = isAnticipationSuccessful;
            PlayOnCustomReel = reelIndex;
        }
    }
}
