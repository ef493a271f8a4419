/*
 * Builds the expansion animation for wild reels. For each reel that IsExpandableWild accepts, it
 * finds the first wild icon, picks the position to anchor the animation at, records a
 * ReelActivatorParameters entry and queues a begin action and a duration action. All queued
 * actions run together in one ParallelInterval, which is returned with the per-reel parameters.
 * With no expandable reel, both lists are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot55
{
    public class Slot55ExpandableWildOperations : ExpandableWildOperations
    {
        /// <summary>
        /// Answers true for any reel and enumerator without inspecting either.
        /// </summary>
        protected override bool IsEquallyWildSize(List<int> viewReel, IWildEnumerator wildEnumerator)
        {
            return true;
        }

        public override Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> ExpandWildAction(
            List<List<int>> viewReels,
            List<int> wildIcons,
            IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator, List<int> wildReels)
        {
            var parallelActionList = new List<AbstractIntervalAction>();
            var reelsParams = new List<ReelActivatorParameters>();

            for (var i = 0; i < viewReels.Count; i++)
            {
                if (!IsExpandableWild(wildReels, i))
                {
                    continue;
                }

                // Assumes the reel holds at least one wild. Intersect keeps the reel's order and
                // drops duplicates, so First is the earliest wild id and throws on a reel with
                // none, and wildElements.Count() counts distinct wild ids rather than occurrences.
                var reel = viewReels[i];
                var wildElements = reel.Intersect(wildIcons).ToArray();
                var wildId = wildElements.First();
                var firstWildIndex = reel.IndexOf(wildId);
                var reelIndex = i;
                var wildIndex = wildEnumerator.GetIconIndex(wildId, i, viewReels);
                var animationPosition = wildEnumerator
                    .GetIconPosition(firstWildIndex, wildElements.Count());
                // Replaces the enumerator's position only when the reel's total wild count equals
                // WildSize. That count is the same on every pass, so the first wild icon met
                // decides it. Example: reel [3,10,10,5], wilds [10] and WildSize 2 give count 2
                // and position 1.
                foreach (var iconId in reel)
                {
                    if (wildIcons.Contains(iconId))
                    {
                        var count = reel.Count(w => wildIcons.Contains(w));
                        var satisfy = count == wildEnumerator.WildSize;
                        if (satisfy)
                        {
                            animationPosition = reel.IndexOf(iconId);
                            break;
                        }
                    }
                }

                var reelActivatorParameters = new ReelActivatorParameters(i, animationPosition,
                    wildIndex, firstWildIndex);
                reelsParams.Add(reelActivatorParameters);

                parallelActionList.Add(ExpandableWildBeginAction(reelIndex,
                    animationPosition, wildId, firstWildIndex, wildActivator));
                parallelActionList.Add(ExpandableWildBeginDuration(i,
                    animationPosition, wildIndex, firstWildIndex, wildActivator));
            }

            return Tuple.Create(reelsParams, (AbstractIntervalAction) new ParallelInterval(parallelActionList));
        }
    }
}
