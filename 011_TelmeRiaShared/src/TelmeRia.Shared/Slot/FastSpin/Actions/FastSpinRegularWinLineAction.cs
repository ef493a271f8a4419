using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Shared.Slot.FastSpin.Actions.Lines
{
    /// <summary>
    /// The win lines of a regular spin in fast spin: every line at once with the win sound, without the line by line
    /// show with the icons' sounds; then, until the next spin, every line at once and line by line, without sounds.
    /// </summary>
    public class FastSpinRegularWinLineAction : RegularSpinLineAction
    {
        public FastSpinRegularWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes,
            List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes,
                scatterIndexes, sound)
        {
        }

        protected override AbstractIntervalAction LineByLineWithSound(List<Line> lines)
        {
            return new EmptyIntervalAction(0);
        }
    }
}
