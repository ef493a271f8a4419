/*
 * Specializes the regular spin line presentation for Slot167. The constructor hands everything to
 * the base action, and the only change is that single-line animations with sound become a
 * zero-length action whenever the winning set contains line index 0.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    internal class Slot167RegularSpinLineAction : RegularSpinLineAction
    {
        /// <summary>
        /// Forwards every argument unchanged to the base action and keeps no state of its own.
        /// </summary>
        public Slot167RegularSpinLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound)
            : base(
                engine,
                viewReels,
                winLines,
                lineModel,
                lineRenderer,
                config,
                animation,
                wildIndexes,
                bonusIndexes,
                scatterIndexes,
                sound)
        {
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(
            Line line)
        {
            // Checks the whole WinLines collection rather than the line passed in, so one winning
            // line with index 0 replaces every line's action.
            if (!WinLines.Any(l => l.LineIndex == 0))
            {
                return base.GetSingleLineWithSoundAction(line);
            }

            return new EmptyIntervalAction(0f);
        }
    }
}
