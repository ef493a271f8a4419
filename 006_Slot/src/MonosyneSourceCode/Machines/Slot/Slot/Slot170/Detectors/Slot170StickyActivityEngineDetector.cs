/*
 * Decides from spin responses whether the Slot170 sticky-icon jackpot step is active and which
 * jackpot index the sticky icons reach. The current index is the current spin's sticky-index count
 * minus a start offset. The previous index counts sticky icon ids in the previous response's view
 * reels minus the same offset. The step is active on the last respin, or while respins remain and
 * the index is positive and has changed.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot170.Detectors
{
    internal class Slot170StickyActivityEngineDetector :
        IActivityStickyIconsWithJackpotDetector ,IActivityEngineDetector
    {
        private readonly int _stickyIconId;
        private readonly int _startJackpotIndex;
        private readonly IActivityReSpinDetector _activityReSpinDetector;

        public Slot170StickyActivityEngineDetector(int stickyIconId, int startJackpotIndex, IActivityReSpinDetector activityReSpinDetector)
        {
            _stickyIconId = stickyIconId;
            _startJackpotIndex = startJackpotIndex;
            _activityReSpinDetector = activityReSpinDetector;
        }

        /// <summary>
        /// Example with offset 4: 6 sticky indexes give new index 2. Five sticky icons in the
        /// previous reels give previous index 1. The values differ and respins remain, so it is
        /// active. The last respin is active regardless.
        /// </summary>
        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            var isLastReSpin = _activityReSpinDetector.IsLastReSpin(current, previous);

            var newStickyIconsCount = current.StickyIndexes.Count;
            var prevStickyIconsCount = GetPreviousStickyJackpotIndex(previous);
            var newStickyJackpotIndex = newStickyIconsCount - _startJackpotIndex;

            var isActive = current.ReSpinCount > 0 && 
                           newStickyIconsCount > _startJackpotIndex &&
                           newStickyJackpotIndex != prevStickyIconsCount;

            return isLastReSpin || isActive;
        }

        /// <summary>
        /// Sticky symbols turn into Jackpot, with every ReSpin
        /// </summary>
        public int GetNewStickyJackpotIndex(SpinResponse current, SpinResponse previous)
        {
            // An empty sticky list yields 0 rather than a negative offset. Otherwise the result
            // can be negative when the count is below the offset.
            if (current.StickyIndexes.Count == 0)
                return 0;

            return current.StickyIndexes.Count - _startJackpotIndex;
        }
        
        private int GetPreviousStickyIconsCount(SpinResponse previous)
        {
            // A null previous response or null view reels gives a count of 0, making the previous
            // index equal to minus the offset.
            var stickyIcons = previous?.ViewReels?.SelectMany(i => i)?.Count(i => i == _stickyIconId);
            return stickyIcons.GetValueOrDefault();
        }

        public int GetPreviousStickyJackpotIndex(SpinResponse previous)
        {
            return GetPreviousStickyIconsCount(previous) - _startJackpotIndex;
        }

    }
}
