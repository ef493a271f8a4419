/*
 * Adapts the shared expandable-wild logic for game 135 and adds two helpers for the
 * expandable-wild component. Icon 2 is removed from the wild list before the base class computes
 * expandable reels, every reel counts as having a matching wild size, and both begin actions are
 * empty. WildPosition selects a reel from the third onward. ExpandedWildSlotStopAction hides that
 * reel's stopped entity, plays the wild activator, waits for its duration and shows the entity
 * again. AllLinesBlinkAction merges all win lines into one line for the wild update and returns
 * the base action unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.SlotCommon.Slot94;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135ExpandableWildOperations : ExpandableWildOperations
    {
        public override List<int> GetExpandableWildReels(List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons, IWildEnumerator wildEnumerator)
        {
            // The list is copied, so removing icon 2 leaves the caller's list intact.
            var newWildIcons = new List<int>(wildIcons);
            newWildIcons.Remove(2);
            return base.GetExpandableWildReels(viewReels, winLines, newWildIcons, wildEnumerator);
        }

        protected override bool IsEquallyWildSize(List<int> viewReel, IWildEnumerator wildEnumerator)
        {
            // Reports a match for every reel, so the base class never rejects a reel on wild size.
            return true;
        }

        public AbstractIntervalAction ExpandedWildSlotStopAction(MachineEnvironment environment, int wild)
        {
            // Runs hide, start, wait and show in that order. The wait length is queried when this
            // sequence is built, not when it plays.
            return new SequenceInterval(
                                    new FuncIntervalAction(() =>
                                    {
                                        // When the engine returns no stopped entity, nothing is
                                        // hidden.
                                        var anim = environment.ReelEngine.GetStopedEntity(2, wild);
                                        if (anim != null)
                                            environment.ReelEngine.SetVisible(anim, false);
                                    }, true),
                                    new FuncIntervalAction(() =>
                                    {
                                        // Uses the same fixed arguments as the duration query
                                        // below, so the wait matches this animation.
                                        environment.WildActivator.Start(2, 1, 15, wild);
                                    }, true),
                                    new DelayAction((int)environment.WildActivator.AnimationDuration(2, 1, 15, wild)),
                                    new FuncIntervalAction(() =>
                                    {
                                        // Makes the same lookup again and shows the entity that
                                        // was hidden in the first step.
                                        var anim = environment.ReelEngine.GetStopedEntity(2, wild);
                                        if (anim != null)
                                            environment.ReelEngine.SetVisible(anim, true);
                                    }, true)
                                    );
        }

        public int WildPosition(List<List<int>> viewReels, List<int> wildsIconsIndexes)
        {
            // The scan starts at index 2, so the first two reels are never chosen.
            for (int i = 2; i < viewReels.Count; i++)
                switch (viewReels[i].Intersect(wildsIconsIndexes).FirstOrDefault())
                {
                    // Intersect yields matching icons in the reel's own order, and FirstOrDefault
                    // gives 0 when the reel shares no icon with the wild list, so such reels are
                    // skipped.
                    case 0:
                        continue;
                    // A reel is also skipped when its first wild is 14. Example: a reel [5, 14,
                    // 15] yields 14 first and is passed over, while [5, 15, 14] is returned.
                    case 14:
                        continue;
                    default:
                        return i;
                }
            // Returned when no reel from the third onward qualifies.
            return -1;
        }

        protected override AbstractIntervalAction ExpandableWildBeginAction(int reel, int wildPosition, int id, int line, IReelAnimationActivator wildActivator)
        {
            // A zero-length action, so no begin animation is played.
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction ExpandableWildBeginDuration(int reel, int wildPosition, int wildIndex, int line, IReelAnimationActivator wildActivator)
        {
            return new EmptyIntervalAction(0);
        }

        public override Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> AllLinesBlinkAction(AbstractIntervalAction baseAction, IEnumerable<ReelActivatorParameters> oldParams, List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels, int reelCount)
        {
            // With no win lines, the base action is returned with an empty parameter list and
            // UpdateWildAction is not called.
            if (winLines.Count == 0)
            {
                return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(new List<ReelActivatorParameters>(), baseAction);
            }

            // Example: lines with icon indexes {1, 4} and {4, 7} merge into one line {1, 4, 7},
            // keeping the order of first appearance.
            var l = new Line { IconsIndexes = winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList() };
            var wildResult = UpdateWildAction(oldParams, viewReels, l, wildIcons, wildEnumerator, wildActivator, wildReels, reelCount);
            var action = baseAction;
            // Only the parameters from UpdateWildAction are kept; the returned action is always
            // the incoming baseAction.
            return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(wildResult.Item1, action);
        }
    }
}
