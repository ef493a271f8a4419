/*
 * Plays the no-win line sequence for a spin that has scatter lines, built on the Slot354 scatter
 * action. Line colouring leaves out scatter lines. Build stops the spin sound when there is no
 * regular win. Otherwise it plays the win sound around an all-lines blink. It then shows the
 * scatter animation item, and it clears the line renderer last.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot354.WinLines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot367.Animations
{
    internal class Slot367ScatterNoWinLineAction : Slot354ScatterNoWinLineAction
    {
        private const int ScatterLineIndex = 1;

        public Slot367ScatterNoWinLineAction(IReelEngine engine, List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config,
            string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound,
                scatterIcons)
        {
        }

        protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            // Scatter lines are excluded so only regular pay lines are coloured.
            return NoWinLinesUtils.GetColoringLines(WinLines.Where(p => !p.IsScatter), ViewReels, Engine, LineModel);
        }

        protected override AbstractIntervalAction Build()
        {
            // No win lines at all gives a zero-length action, so nothing plays and lines are not
            // cleared here.
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var actions = new List<AbstractIntervalAction>();

            var isScatterWin = WinLines.Count(p => p.IsScatter) > 0;
            var isRegularWin = WinLines.Count(p => !p.IsScatter) > 0;

            if (!isRegularWin)
            {
                actions.Add(new StopSoundAction(SpinSound));
            }

            if (isRegularWin)
            {
                actions.Add(new PlaySoundAction(WinLinesSound));

                actions.Add(AllLinesBlinkAction());

                actions.Add(new StopSoundAction(WinLinesSound));
            }

            if (isScatterWin)
            {
                // A new animation item is built for each of the two calls, one drawing the lines
                // batch and one running the blink with sound.
                actions.Add(AddDrawableLines(CreateAnimationItem().LinesBatch));
                actions.Add(CreateSingleLineSoundBlinkAction(CreateAnimationItem()));
            }

            actions.Add(new ClearLinesAction(LineRenderer));

            return new SeriesAction(actions);
        }

        protected override Line GetScatterLine(int reelCount)
        {
            // Returns the first scatter line whose first icon sits on a scatter symbol, or null.
            // Icon indexes are row-major: with reelCount 5, index 7 maps to reel 7 % 5 = 2 and row
            // 7 / 5 = 1.
            return WinLines.FirstOrDefault(p =>
            {
                var iconIndex = p.IconsIndexes.First();
                return p.IsScatter && ScatterIcons.Contains(ViewReels[iconIndex % reelCount][iconIndex / reelCount]);
            });
        }
    }
}
