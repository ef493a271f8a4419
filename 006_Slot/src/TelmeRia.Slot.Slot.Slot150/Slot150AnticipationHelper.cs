/*
 * Decides, reel by reel during a stop, whether a reel should spin with anticipation, and builds
 * the stop parameters for each reel. CollectAnticipatedReels stores the spin's view reels before
 * the base class collects its per-set data. The icon counts read those stored reels, so it has to
 * run before the other calls. CollectParams calls DoesNextReelNeedToBeAnticipated, which records
 * per-set flags in the inherited _reelAnticipationTriggered list. GetIconSetWithAnticipationIndex
 * later reads that list by reel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Slot.Slot118;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150AnticipationHelper : Slot118AnticipationHelper
    {
        private readonly IAnticipationConfig _anticipationConfig;
        /// <summary>
        /// Set by CollectAnticipatedReels as one list of icon ids per reel, and read by
        /// GetIconsCountOnReel.
        /// </summary>
        private List<List<int>> _viewReels;

        public Slot150AnticipationHelper(
            int reelCount,
            Slot118Config customGameConfig,
            IAnticipationConfig anticipationConfig)
            : base(reelCount, customGameConfig)
        {
            _anticipationConfig = anticipationConfig;
        }

        /// <summary>
        /// Each call appends a fresh flag array and then marks the entry at position reel, which is
        /// the new entry only if one call was made for each lower reel. For each icon set it counts
        /// the set's icons on its mixed anticipated reels from 0 up to and including reel. The reel
        /// triggers when that count is at most one short of the set's minimum and the reel belongs
        /// to the set. Example: with minimum 3 and icons on reels 0 and 1, reel 1 gives 2 &gt;= 2,
        /// so the result is true.
        /// </summary>
        public override bool DoesNextReelNeedToBeAnticipated(int reel)
        {
            _reelAnticipationTriggered.Add(new bool[_differentAnticipationIconCount]);
            var result = false;

            for (var iconSetIndex = 0; iconSetIndex < _differentAnticipationIconCount; iconSetIndex++)
            {
                var anticipationCount = 0;
                var commonReelHasAnticipationIcon = _commonReelHasAnticipationIcons.ElementAt(iconSetIndex);
                for (var reelIndex = 0;
                     reelIndex <= reel && reelIndex < commonReelHasAnticipationIcon.Length;
                     reelIndex++)
                {
                    if (_mixedAnticipatedReels[iconSetIndex].Contains(reelIndex))
                    {
                        anticipationCount += GetIconsCountOnReel(reelIndex, iconSetIndex);
                    }
                }

                if (anticipationCount >= GetMinIconsForWin(iconSetIndex) - 1 &&
                    _mixedAnticipatedReels[iconSetIndex].Contains(reel))
                {
                    result = _reelAnticipationTriggered.ElementAt(reel)[iconSetIndex] = true;
                }
            }

            return result;
        }

        /// <summary>
        /// With anticipation off, this returns the plain delay with every flag false. Otherwise the
        /// delay, both boolean arguments and NeedAccelerateNextReel follow
        /// DoesNextReelNeedToBeAnticipated. CurrentReelHasAnticipatedIcon is true when any icon set
        /// has an icon on this reel.
        /// </summary>
        public override SequentialAnticipatedReelStopParams CollectParams(
            int reel,
            int anticipatedStopDelay,
            int notAnticipatedSlotDelay,
            bool configUseAnticipation)
        {
            if (!configUseAnticipation)
            {
                return new SequentialAnticipatedReelStopParams(notAnticipatedSlotDelay, false, false,
                    new EmptyIntervalAction(0));
            }

            var emptyIntervalAction = new EmptyIntervalAction(0);

            var reelNeedsAnticipation = DoesNextReelNeedToBeAnticipated(reel);
            var slotStopParams =
                new SequentialAnticipatedReelStopParams(
                    reelNeedsAnticipation ? anticipatedStopDelay : notAnticipatedSlotDelay,
                    reelNeedsAnticipation,
                    reelNeedsAnticipation,
                    emptyIntervalAction)
                {
                    NeedAccelerateNextReel = reelNeedsAnticipation,
                    CurrentReelHasAnticipatedIcon =
                        _commonReelHasAnticipationIcons.Any(item => item[reel])
                };

            if (slotStopParams.NeedAccelerateNextReel)
            {
                // The last reel has no successor, so -1 skips the next-reel check; otherwise reel
                // + 1 is at least 1.
                var nextReel = reel < _reelCount - 1 ? reel + 1 : -1;
                if (nextReel > 0)
                {
                    var listIconSetWithAnticipationIndex = GetListIconSetWithAnticipationIndex(reel);
                    var hasAnticipationIconOnNextReel = new List<bool>();
                    for (int i = 0; i < listIconSetWithAnticipationIndex.Count; i++)
                    {
                        hasAnticipationIconOnNextReel.Add(_commonReelHasAnticipationIcons
                            .ElementAt(listIconSetWithAnticipationIndex[i])[nextReel]);
                    }

                    // True only when some icon set that has an icon on this reel also has one on
                    // the next reel.
                    slotStopParams.NextReelHasAnticipatedIcon = listIconSetWithAnticipationIndex.Count > 0 &&
                        hasAnticipationIconOnNextReel.Any(item => item);                    
                }
            }

            return slotStopParams;
        }

        public override void CollectAnticipatedReels(List<List<int>> viewReels)
        {
            _viewReels = viewReels;
            base.CollectAnticipatedReels(viewReels);
        }

        /// <summary>
        /// Each matching icon on the stored view of the reel counts, repeats included.
        /// </summary>
        private int GetIconsCountOnReel(int reel, int setId)
        {
            var icons = _mixedAnticipationIcons[setId];
            return _viewReels[reel].Where(icon => icons.Contains(icon)).Count();
        }

        /// <summary>
        /// Uses the largest MinIconsForWin among the set's icons found in
        /// AnticipationConfig.AnticipationIcons, and falls back to the first configured value if
        /// none are found. Example: set {5, 7} with config icons [5, 7, 9] and minimums [3, 4, 5]
        /// gives 4.
        /// </summary>
        private int GetMinIconsForWin(int setId)
        {
            var minIconsForWin = int.MinValue;
            
            var icons = _mixedAnticipationIcons[setId];
            for (int i = 0; i < icons.Length; i++)
            {
                var iconIndex = Array.IndexOf(_anticipationConfig.AnticipationIcons, icons[i]);
                if (iconIndex != -1)
                {
                    var iconMinIconsForWin = _anticipationConfig.MinIconsForWin[iconIndex];
                    if (iconMinIconsForWin > minIconsForWin)
                    {
                        minIconsForWin = iconMinIconsForWin;
                    }
                }
            }
            
            return minIconsForWin != int.MinValue ? minIconsForWin : _anticipationConfig.MinIconsForWin.First();
        }

        /// <summary>
        /// Indexes of the icon sets flagged for this reel, in set order.
        /// </summary>
        private List<int> GetListIconSetWithAnticipationIndex(int reel)
        {
            var iconSetWithAnticipationIndex = new List<int>();
            for (var i = 0; i < _commonReelHasAnticipationIcons.Count; i++)
            {
                if (_commonReelHasAnticipationIcons.ElementAt(i)[reel])
                {
                    iconSetWithAnticipationIndex.Add(i);
                }
            }
            return iconSetWithAnticipationIndex;
        }
        
        /// <summary>
        /// Returns the first set whose icons on all earlier reels reach its minimum minus one; any
        /// reel counts here, and this reel does not. If no set qualifies, the base class decides.
        /// The stored flags supply only the set count.
        /// </summary>
        public override int GetIconSetWithAnticipationIndex(int reel)
        {
            var reelAnticipationTriggered = _reelAnticipationTriggered[reel];
            for (int i = 0; i < reelAnticipationTriggered.Length; i++)
            {
                var anticipationCount = 0;
                for (var reelIndex = 0; reelIndex < reel; reelIndex++)
                {
                    anticipationCount += GetIconsCountOnReel(reelIndex, i);
                }
            
                if (anticipationCount >= GetMinIconsForWin(i) - 1)
                {
                    return i;
                }
            }
          
            return base.GetIconSetWithAnticipationIndex(reel);
        }
    }
}
