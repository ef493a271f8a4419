/*
 * Regular-spin line action that passes every argument unchanged to its base class. The only change
 * is how one winning line with sound is animated: that line is handed to
 * Slot3SingleLineSoundBlinkAction.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3RegularSpinLineAction : RegularSpinLineAction
    {
        public Slot3RegularSpinLineAction(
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
            :
            base(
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

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            // The per-line action receives the wild indexes but not the bonus or scatter lists.
            // The no-sound action is null. Sound choice for the line therefore rests entirely on
            // Slot3SingleLineSoundBlinkAction's wild-first rule.
            return new Slot3SingleLineSoundBlinkAction(
                Engine,
                WinLines,
                GetAnimationItem(line),
                _wildIndexes,
                null,
                LineModel,
                LineRenderer,
                Config,
                Animation);
        }
    }
}
