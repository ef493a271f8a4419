/*
 * Plays an auto spin's win lines with expandable wilds by wrapping the sequence of
 * AutoSpinLineAction. The constructor picks the expanding reels once through
 * IExpandableWildOperations. Build then runs three steps in a row: the expansion of those reels,
 * the base lines, and a stop of the wild animations that were started. Whenever the base asks for
 * its all-lines blink, ExpandedWildsBlink plays the wilds of the blinking lines alongside it. It
 * also replaces ReelActivatorParameters, the list of started animations that the final stop is
 * built from.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
    /// <summary>
    /// The win lines of an auto spin, with expandable wilds: the wilds on the win lines grow over their reels first, the
    /// lines blink over the grown wilds, and the wilds go back at the end.
    /// </summary>
    internal class AutoSpinExpandableWildLineAction : AutoSpinLineAction
    {
        /// <summary>The reels the spin stopped on (the lines of the base class read the engine).</summary>
        protected new readonly List<List<int>> ViewReels;

        /// <summary>
        /// Icon indexes counted as wilds; a reel can expand only if one of them stands on it.
        /// </summary>
        protected readonly List<int> WildIcons;
        protected readonly IWildEnumerator WildEnumerator;
        protected readonly IReelAnimationActivator WildActivator;
        protected readonly IExpandableWildOperations WildOperations;
        /// <summary>
        /// Indexes of the reels whose wild expands, fixed in the constructor; empty when the win
        /// lines are null.
        /// </summary>
        protected readonly List<int> WildReels;

        /// <summary>
        /// The wild animations started so far, one entry per reel; empty until Build, then replaced
        /// by Build and by each all-lines blink.
        /// </summary>
        protected List<ReelActivatorParameters> ReelActivatorParameters = new List<ReelActivatorParameters>();

        public AutoSpinExpandableWildLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, List<int> wildIcons, SoundPlayerNode winSound,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations)
            : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            ViewReels = viewReels;
            WildIcons = wildIcons;
            WildEnumerator = wildEnumerator;
            WildActivator = wildActivator;
            WildOperations = wildOperations;
            // Needs ViewReels and the wild fields above to be set first; WinLines is already set
            // by the base constructor.
            WildReels = WildOperations.GetExpandableWildReels(ViewReels, WinLines, WildIcons, WildEnumerator);
        }

        protected override AbstractIntervalAction Build()
        {
            var actionsData = WildOperations.ExpandWildAction(ViewReels, WildIcons, WildEnumerator, WildActivator, WildReels);
            ReelActivatorParameters = actionsData.Item1;
            // C# evaluates these arguments left to right, so GetStopWildAction runs after
            // base.Build() and copies ReelActivatorParameters as it stands then; a later change of
            // the field does not reach the stop.
            return new SeriesAction(
                actionsData.Item2,
                base.Build(),
                WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters));
        }

        private AbstractIntervalAction ExpandedWildsBlink(AbstractIntervalAction baseAction)
        {
            // Reels already playing that a win line covers keep playing, the others stop and the
            // missing ones start, all in parallel with baseAction.
            var actionsData = WildOperations.AllLinesBlinkAction(baseAction, ReelActivatorParameters, ViewReels, WinLines, WildIcons,
                WildEnumerator, WildActivator, WildReels, ReelCount);
            ReelActivatorParameters = actionsData.Item1;
            return actionsData.Item2;
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            // The base blink is built first and then wrapped, so the wilds play during it.
            return ExpandedWildsBlink(base.AllLineBlinkAction(isRepeating));
        }
    }
}
