/*
 * Groups the steps for handling expandable wilds on a grid of view reels. It finds which reels
 * expand and tests a single reel. It also builds interval actions for stopping, expanding,
 * updating and blinking wilds. The three builders that return a Tuple give back the new reel
 * activator parameters together with their action. UpdateWildAction and AllLinesBlinkAction also
 * take the previous parameters as input.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
    public interface IExpandableWildOperations
    {
        /// <summary>
        /// Works from the visible reels, the win lines, the wild icon ids and a wild enumerator,
        /// and returns a list of reel indices.
        /// </summary>
        List<int> GetExpandableWildReels(List<List<int>> viewReels, IReadOnlyCollection<Line> winLines,
            List<int> wildIcons, IWildEnumerator wildEnumerator);
        /// <summary>
        /// wildReels has the same shape as the list that GetExpandableWildReels returns.
        /// </summary>
        bool IsExpandableWild(List<int> wildReels, int reel);
        AbstractIntervalAction GetStopWildAction(IReelAnimationActivator wildActivator,
            IEnumerable<ReelActivatorParameters> reelActivatorParameters);
        Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> ExpandWildAction(
            List<List<int>> viewReels, List<int> wildIcons, IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator, List<int> wildReels);
        /// <summary>
        /// Handles a single win line, whereas AllLinesBlinkAction takes the whole collection of win
        /// lines.
        /// </summary>
        Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> UpdateWildAction(
            IEnumerable<ReelActivatorParameters> oldParams, List<List<int>> viewReels,
            Line winLine, List<int> wildIcons, IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator, List<int> wildReels, int reelCount);
        /// <summary>
        /// This is the only builder that receives an existing base action as input.
        /// </summary>
        Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> AllLinesBlinkAction(
            AbstractIntervalAction baseAction, IEnumerable<ReelActivatorParameters> oldParams,
            List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels,
            int reelCount);
    }
}
