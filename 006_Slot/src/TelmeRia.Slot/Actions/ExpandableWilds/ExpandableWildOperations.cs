/*
 * Decides which reels' wilds expand and builds the actions that start, keep and stop those
 * expansions. GetExpandableWildReels picks the reels. ExpandWildAction starts the animation on
 * each picked reel and returns the ReelActivatorParameters it started. Callers keep that list and
 * hand it back to UpdateWildAction or AllLinesBlinkAction, so running animations are kept, others
 * stopped and missing ones started. GetStopWildAction stops a given list at the end. No state is
 * held here; the callers own the parameter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
    /// <summary>
    /// Expandable wilds: a wild on a reel that a win line passes over (where the wild is as tall as the reel) is played
    /// by the wild activator over the whole reel. The activations started are kept as ReelActivatorParameters, so that
    /// the next line stops those it does not pass over and starts its own.
    /// </summary>
    public class ExpandableWildOperations : IExpandableWildOperations
    {
        public virtual List<int> GetExpandableWildReels(List<List<int>> viewReels, IReadOnlyCollection<Line> winLines,
            List<int> wildIcons, IWildEnumerator wildEnumerator)
        {
            // Returned empty when the lines are null, so nothing expands.
            var result = new List<int>();
            if (winLines == null)
            {
                return result;
            }

            var reelCount = viewReels.Count;
            for (var reel = 0; reel < reelCount; reel++)
            {
                var viewReel = viewReels[reel];
                // A reel qualifies only if it shows a wild and is exactly WildSize tall; with a
                // null enumerator no reel qualifies.
                if (!viewReel.Any(wildIcons.Contains) || !IsEquallyWildSize(viewReel, wildEnumerator))
                {
                    continue;
                }

                var closureReel = reel;
                // Line icon indexes run row by row: column is index % reelCount and row is index /
                // reelCount. With 5 reels, index 7 is reel 2, row 1. The row check keeps the reel
                // lookup in range.
                var onWinLine = winLines.Any(line => line.IconsIndexes.Any(icon =>
                    icon % reelCount == closureReel && icon / reelCount < viewReel.Count && wildIcons.Contains(viewReel[icon / reelCount])));
                if (onWinLine)
                {
                    result.Add(reel);
                }
            }

            return result;
        }

        public virtual bool IsExpandableWild(List<int> wildReels, int reel)
        {
            // A null list counts as no expandable reel.
            return wildReels != null && wildReels.Contains(reel);
        }

        public virtual AbstractIntervalAction GetStopWildAction(IReelAnimationActivator wildActivator,
            IEnumerable<ReelActivatorParameters> reelActivatorParameters)
        {
            // The list is copied now, so later changes to the caller's list do not change which
            // animations this stops; null gives an action that does nothing.
            var parameters = reelActivatorParameters?.ToList() ?? new List<ReelActivatorParameters>();
            return new FuncIntervalAction(() =>
            {
                foreach (var parameter in parameters)
                {
                    // Each stop gets the same four values its start got.
                    wildActivator?.Stop(parameter.ReelNumber, parameter.IconPosition, parameter.IconIndex, parameter.AnimationNumber);
                }
            }, true);
        }

        public virtual Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> ExpandWildAction(
            List<List<int>> viewReels, List<int> wildIcons, IWildEnumerator wildEnumerator,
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

                var reel = viewReels[i];
                // FirstOrDefault gives 0 on a reel without a wild; the check below skips the reel
                // unless that value is a wild index.
                var wildId = reel.FirstOrDefault(wildIcons.Contains);
                if (!wildIcons.Contains(wildId))
                {
                    continue;
                }

                // Row of the first wild, passed as the animation's last value.
                var firstWildIndex = reel.IndexOf(wildId);
                var wildIndex = wildEnumerator.GetIconIndex(wildId, i, viewReels);
                // The position depends on where the first wild sits and how many wild cells the
                // reel shows.
                var animationPosition = wildEnumerator.GetIconPosition(firstWildIndex, reel.Count(wildIcons.Contains));

                reelsParams.Add(new ReelActivatorParameters(i, animationPosition, wildIndex, firstWildIndex));
                parallelActionList.Add(ExpandableWildBeginAction(i, animationPosition, wildIndex, firstWildIndex, wildActivator));
                // The start and a delay of the animation's length run in parallel, so the
                // expansion lasts as long as the longest animation; a null activator gives zero.
                parallelActionList.Add(ExpandableWildBeginDuration(i, animationPosition, wildIndex, firstWildIndex, wildActivator));
            }

            // The caller must keep this list to stop these animations later.
            return Tuple.Create(reelsParams, (AbstractIntervalAction)new ParallelInterval(parallelActionList));
        }

        /// <summary>
        /// For one win line: the wilds already played on the line's reels go on, the others stop, and the line's reels
        /// whose wild is not played yet start theirs.
        /// </summary>
        public virtual Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> UpdateWildAction(
            IEnumerable<ReelActivatorParameters> oldParams, List<List<int>> viewReels, Line winLine, List<int> wildIcons,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels, int reelCount)
        {
            // Example: a line over reels 0, 1 and 2 with wild reels {1, 2}, and animations on
            // reels 1 and 3, keeps reel 1, stops reel 3 and starts reel 2.
            var lineReels = winLine.IconsIndexes.Select(icon => icon % reelCount).Distinct()
                .Where(reel => IsExpandableWild(wildReels, reel)).ToList();
            var previous = oldParams?.ToList() ?? new List<ReelActivatorParameters>();
            var kept = previous.Where(parameter => lineReels.Contains(parameter.ReelNumber)).ToList();
            // The kept entries are the same objects as in previous, so Except removes exactly
            // them.
            var stopped = previous.Except(kept).ToList();
            // ExpandWildAction walks viewReels and tests membership in this list, so its order
            // does not matter.
            var started = lineReels.Except(kept.Select(parameter => parameter.ReelNumber)).ToList();

            var expand = ExpandWildAction(viewReels, wildIcons, wildEnumerator, wildActivator, started);
            // Stops run before the new starts.
            var action = new SequenceInterval(GetStopWildAction(wildActivator, stopped), expand.Item2);
            // The returned list replaces the caller's.
            return Tuple.Create(kept.Concat(expand.Item1).ToList(), (AbstractIntervalAction)action);
        }

        /// <summary>All the win lines at once: the wilds of every line played along with the lines' blink (baseAction).</summary>
        public virtual Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> AllLinesBlinkAction(
            AbstractIntervalAction baseAction, IEnumerable<ReelActivatorParameters> oldParams,
            List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels,
            int reelCount)
        {
            if (winLines.Count == 0)
            {
                // With no lines the blink is returned alone.
                return Tuple.Create(new List<ReelActivatorParameters>(), baseAction);
            }

            // One line holding every line's icons makes UpdateWildAction cover the wild reels of
            // all lines at once.
            var allLines = new Line { IconsIndexes = winLines.SelectMany(line => line.IconsIndexes).Distinct().ToList() };
            var wildResult = UpdateWildAction(oldParams, viewReels, allLines, wildIcons, wildEnumerator, wildActivator, wildReels, reelCount);
            return Tuple.Create(wildResult.Item1, (AbstractIntervalAction)new ParallelInterval(wildResult.Item2, baseAction));
        }

        /// <summary>Whether the reel is as tall as the wild (so the wild, expanded, covers it).</summary>
        protected virtual bool IsEquallyWildSize(List<int> viewReel, IWildEnumerator wildEnumerator)
        {
            // A null enumerator answers false, so no reel expands.
            return wildEnumerator != null && viewReel.Count == wildEnumerator.WildSize;
        }

        protected virtual AbstractIntervalAction ExpandableWildBeginAction(int reel, int wildPosition, int id, int line,
            IReelAnimationActivator wildActivator)
        {
            return new FuncIntervalAction(() => wildActivator?.Start(reel, wildPosition, id, line), true);
        }

        protected virtual AbstractIntervalAction ExpandableWildBeginDuration(int reel, int wildPosition, int wildIndex, int line,
            IReelAnimationActivator wildActivator)
        {
            // A null activator gives a zero-length delay.
            return new DelayAction(wildActivator?.AnimationDuration(reel, wildPosition, wildIndex, line) ?? 0f);
        }
    }
}
