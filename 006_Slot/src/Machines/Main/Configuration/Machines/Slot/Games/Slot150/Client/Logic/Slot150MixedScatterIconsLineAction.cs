/*
 * Decides whether the win line with index 0 counts as a scatter line, by checking whether any of
 * its positions holds one of the scatter icons in the reels currently on view. It also replaces
 * the base per-item blink with a single-line blink built from this action's engine, lines, model,
 * renderer, config and animation.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150MixedScatterIconsLineAction : ScatterLineAction
    {
        public Slot150MixedScatterIconsLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons) : base(
            engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound,
            scatterIcons)
        {
        }

        protected override Line GetScatterLine(int reelCount)
        {
            // Only the line with index 0 is considered; if several share that index, the first one
            // wins, and with none the method reports no scatter line.
            var line = WinLines.FirstOrDefault(x => x.LineIndex == 0);
            if (line == null)
            {
                return null;
            }

            var icons = line.IconsIndexes.Select(iconsIndex =>
            {
                // Positions are numbered row by row, so with 5 reels position 7 maps to reel 2,
                // row 1, and the view is read as ViewReels[reel][row].
                var reel = iconsIndex % reelCount;
                var row = iconsIndex / reelCount;
                var iconIndex = ViewReels[reel][row];
                return iconIndex;
            });

            // The projection is lazy, so Any stops reading the reels at the first scatter icon it
            // finds.
            if (!icons.Any(drawIx => ScatterIcons.Contains(drawIx)))
            {
                return null;
            }

            return line;
        }

        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            // Every animation item gets the same fixed array argument and null in two argument
            // positions; only the item itself varies between calls.
            return new SingleLineSoundBlinkAction(Engine, WinLines, animationItem, new[] { 0, 2 },null, LineModel, LineRenderer, Config,
                Animation, null);
        }
    }
}
