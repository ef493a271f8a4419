/*
 * Extends the regular win-line action for Slot280 in two ways. Each single-line step plays an
 * extra win sound while that line animates. Once the base sequence finishes, the drawn lines are
 * cleared.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot280.Animations.Actions
{
    internal class Slot280RegularSpinLineAction : RegularSpinLineAction
    {
        /// <summary>
        /// Sound passed to every per-line blink action. It is separate from the blink sound, which
        /// goes to the base class.
        /// </summary>
        private readonly SoundPlayerNode _winSound;

        public Slot280RegularSpinLineAction(TelmeRia.Core.ReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode blinkSound,
            SoundPlayerNode winSound) : base(engine, viewReels, winLines, lineModel, lineRenderer, config,
            animation, wildIndexes, bonusIndexes, scatterIndexes, blinkSound)
        {
            _winSound = winSound;
        }

        protected override AbstractIntervalAction Build()
        {
            // The base line sequence runs to completion before ClearLinesAction runs, so the lines
            // stay on screen for the whole sequence.
            return new SeriesAction(
                base.Build(),
                new ClearLinesAction(LineRenderer));
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            // Creates a sound-and-blink action for this one line, carrying over the engine, lines,
            // renderer, config and animation name.
            return new Slot280SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _winSound,
                LineModel, LineRenderer, Config, Animation);
        }
    }
}
