/*
 * Decides, reel by reel as a spin stops, whether the following reel should be anticipated, using
 * icon groups and the reels each group counts on, both read from Slot118Config.
 * CollectAnticipatedReels must run first: it records, for each group, which reels show any of that
 * group's icons. CollectParams is then called for each reel in order from 0. It calls
 * DoesNextReelNeedToBeAnticipated, which appends one flag row per call and marks the group that
 * triggered, and GetIconSetWithAnticipationIndex reads that row back to choose stop delays and
 * acceleration flags. The lists are only ever appended to, so one instance serves one stop
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118AnticipationHelper
    {
        protected readonly int _reelCount;

        /// <summary>
        /// Row g lists the reel indexes where group g's icons count and where that group may
        /// trigger. Rows line up by index with _mixedAnticipationIcons.
        /// </summary>
        protected readonly int[][] _mixedAnticipatedReels;

        /// <summary>
        /// Row g lists the icon ids that belong to group g. The number of rows sets how many groups
        /// are checked.
        /// </summary>
        protected readonly int[][] _mixedAnticipationIcons;

        /// <summary>
        /// Holds one bool[_reelCount] per group, filled by CollectAnticipatedReels. Entry [g][r] is
        /// true when reel r's view contains any icon of group g.
        /// </summary>
        protected readonly List<bool[]> _commonReelHasAnticipationIcons = new List<bool[]>();

        /// <summary>
        /// Gets one row per call of DoesNextReelNeedToBeAnticipated and is read back with
        /// ElementAt(reel). Row r therefore belongs to reel r only when calls go in reel order
        /// starting at 0. At most one flag per row is set.
        /// </summary>
        protected readonly List<bool[]> _reelAnticipationTriggered;

        protected readonly int _differentAnticipationIconCount;

        public const int MinIconsForStartAnticipation = 2;

        public Slot118Config CustomGameConfig { get; private set; }

        public Slot118AnticipationHelper(int reelCount, Slot118Config customGameConfig)
        {
            CustomGameConfig = customGameConfig;

            _reelAnticipationTriggered = new List<bool[]>();

            _reelCount = reelCount;

            _mixedAnticipatedReels = customGameConfig.MixedAnticipatedReels;
            _mixedAnticipationIcons = customGameConfig.MixedAnticipationIcons;

            _differentAnticipationIconCount = _mixedAnticipationIcons.Length;
        }

        /// <summary>
        /// For each group, counts the reels from 0 up to reel that show that group's icons and are
        /// in the group's reel list. The first group whose count reaches
        /// MinIconsForStartAnticipation, and whose list also contains reel, is flagged and true is
        /// returned. Example with the default groups: group 0 icons on reels 0 and 2 give a count
        /// of 2 at reel 2, and 2 is in {0,1,2,3}, so row 2 becomes [true,false].
        /// </summary>
        public virtual bool DoesNextReelNeedToBeAnticipated(int reel)
        {
            _reelAnticipationTriggered.Add(new bool[_differentAnticipationIconCount]);

            for (int anticipationGroupIndex = 0; anticipationGroupIndex < _differentAnticipationIconCount; anticipationGroupIndex++)
            {
                var shownFromThisGroup = 0;

                var reelHasAnticipationIcons = _commonReelHasAnticipationIcons.ElementAt(anticipationGroupIndex);

                // The bound on reelHasAnticipationIcons.Length keeps a reel beyond the collected
                // view from indexing out of range.
                for (var reelNumber = 0; reelNumber <= reel && reelNumber < reelHasAnticipationIcons.Length; reelNumber++)
                {
                    if (reelHasAnticipationIcons[reelNumber] && _mixedAnticipatedReels[anticipationGroupIndex].Contains(reelNumber))
                    {
                        shownFromThisGroup++;
                    }
                }

                if (shownFromThisGroup >= MinIconsForStartAnticipation && _mixedAnticipatedReels[anticipationGroupIndex].Contains(reel))
                {
                    // Stores true in this reel's row and returns it in one step. Later groups are
                    // not examined, so GetIconSetWithAnticipationIndex sees the first group that
                    // triggered.
                    return _reelAnticipationTriggered.ElementAt(reel)[anticipationGroupIndex] = true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one hit row per group by testing every reel's visible icons against the group's
        /// icons. viewReels needs at least _reelCount columns.
        /// </summary>
        public virtual void CollectAnticipatedReels(List<List<int>> viewReels)
        {
            for (int anticipationGroupIndex = 0; anticipationGroupIndex < _differentAnticipationIconCount; anticipationGroupIndex++)
            {
                var reelAnticipationHitInfo = new bool[_reelCount];

                for (int i = 0; i < _reelCount; i++)
                {
                    var view = viewReels[i];
                    var icons = _mixedAnticipationIcons[anticipationGroupIndex];
                    reelAnticipationHitInfo[i] = ReelsProbe.HasIntersection(view, icons);
                }

                _commonReelHasAnticipationIcons.Add(reelAnticipationHitInfo);
            }
        }

        /// <summary>
        /// With anticipation off, returns the plain delay and no acceleration without touching the
        /// helper's state. Otherwise the next reel is accelerated only when this reel triggered a
        /// group and that same group's list contains reel + 1. Continuing the example above: reel 2
        /// triggers group 0 and reel 3 is in its list, so anticipatedStopDelay is used. At reel 3
        /// group 0 triggers again, but reel 4 is not in {0,1,2,3}, so the next reel is not
        /// accelerated.
        /// </summary>
        public virtual SequentialAnticipatedReelStopParams CollectParams(
            int reel,
            int anticipatedStopDelay,
            int notAnticipatedSlotDelay,
            bool configUseAnticipation)
        {
            if (!configUseAnticipation)
            {
                return new SequentialAnticipatedReelStopParams(notAnticipatedSlotDelay, false, false, new EmptyIntervalAction(0f));
            }

            var anticipationAction = new EmptyIntervalAction(0f);

            var needAccelerateNextReel = DoesNextReelNeedToBeAnticipated(reel);
            var iconSetWithAnticipationIndex = GetIconSetWithAnticipationIndex(reel);
            if (iconSetWithAnticipationIndex >= 0)
                needAccelerateNextReel &= _mixedAnticipatedReels[iconSetWithAnticipationIndex].Contains(reel + 1);

            var slotStopDelay = needAccelerateNextReel ? anticipatedStopDelay : notAnticipatedSlotDelay;

            var useAcceleration = needAccelerateNextReel;

            // CurrentReelHasAnticipatedIcon is true when this reel shows an icon of any group,
            // whether or not that group triggered.
            var reelParams = new SequentialAnticipatedReelStopParams(slotStopDelay, needAccelerateNextReel, useAcceleration, anticipationAction)
            {
                NeedAccelerateNextReel = needAccelerateNextReel,

                CurrentReelHasAnticipatedIcon = _commonReelHasAnticipationIcons
                    .Select(commonReelHasAnticipationIcon => commonReelHasAnticipationIcon[reel])
                    .ToList()
                    .Any(x => x)
            };

            if (reelParams.NeedAccelerateNextReel)
            {
                // NextReelHasAnticipatedIcon is set only while accelerating and only when reel is
                // not the last one. It checks the triggering group's hit row at reel + 1.
                var nextReelIndex = reel < _reelCount - 1 ? reel + 1 : -1 ;
                if(nextReelIndex > 0)
                    reelParams.NextReelHasAnticipatedIcon = iconSetWithAnticipationIndex >= 0 && _commonReelHasAnticipationIcons.ElementAt(iconSetWithAnticipationIndex)[nextReelIndex];
            }

            return reelParams;
        }

        /// <summary>
        /// Returns the index of the group flagged for this reel, or -1 when none triggered. The
        /// reel's row must already exist.
        /// </summary>
        public virtual int GetIconSetWithAnticipationIndex(int reel)
        {
            return Array.IndexOf(_reelAnticipationTriggered.ElementAt(reel), true);
        }
    }
}
