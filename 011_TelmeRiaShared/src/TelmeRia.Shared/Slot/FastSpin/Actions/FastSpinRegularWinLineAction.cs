using System.Collections.Generic;
using System.Linq;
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

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var firstShow = new SequenceInterval(
                ActionPlans.Sounds.Play(WinSound),
                AllLineBlinkAction(false),
                ActionPlans.Sounds.Stop(WinSound));

            var lines = WinLines.ToList();
            var replay = new RepeatInterval(new LazyAction(() => new SequenceInterval(
                new[] { AllLineBlinkAction(true) }.Concat(lines.Select(GetSingleLineWithoutSoundAction)))), 0);

            return new SequenceInterval(firstShow, replay);
        }
    }
}
