/*
 * Builds the highlight for one winning line: the icons it covers and line segments drawn in the
 * line's own colour. Each covered icon's symbol-bound line is recoloured, and its shape is cut out
 * of the line's data with LineExcluder. The final polyline therefore holds only what remains after
 * all exclusions.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Polyline;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.Animations
{
    internal class Slot119RegularSpinLineAction : RegularSpinLineAction
    {
        public Slot119RegularSpinLineAction(ReelEngine engine,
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
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {

        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            // Line index 0 gets an empty item with no icons and no segments.
            if (winLine.LineIndex == 0)
            {
                return new AnimationLinesDataItem();
            }

            var item = new AnimationLinesDataItem();

            // Win line indexes start at 1, while the line model is zero-based.
            var lineIndex = winLine.LineIndex - 1;

            var lineData = LineModel.GetLineData(lineIndex);

            var lineColor = LineModel.GetLine(lineIndex).Line.Vertices[0].Color;

            foreach (var index in winLine.IconsIndexes)
            {
                item.IconsBatch.Add(GetIconInfo(index));

                // Sets the colour on the model's shared symbol-bound line, so the colour stays
                // until something else recolours it.
                LineModel.GetSymbolBoundLine(index).Color = lineColor;

                lineData = LineExcluder.Exclude(lineData, LineModel.GetSymbolBoundLineData(index));

                item.LinesBatch.Add
                (
                    new ColoringLine(lineColor, LineModel.GetSymbolBoundLine(index).Line)
                );
            }

            // The trimmed line points keep the original line's width.
            item.LinesBatch.Add(new ColoringLine(lineColor, new Polyline(lineData.Points, LineModel.GetLine(lineIndex).Line.Width, false)));

            return item;
        }
    }
}
