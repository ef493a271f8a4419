/*
 * Builds one interval action that shows all winning lines at once and blinks them. The action
 * clears the renderer, adds the lines, blinks for the set duration and clears again.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Core.Lines;
    using TelmeRia.Core.ReelNetAPI.Model;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Slot.Actions.Lines;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    internal class Slot175AllLinesBlinkActionGenerator
    {
        private readonly float _blinkDuration;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ILineModel _lineModel;

        public Slot175AllLinesBlinkActionGenerator(IReelsLinesObject lineRenderer, ILineModel lineModel, float blinkDuration)
        {
            this._lineRenderer = lineRenderer;
            this._blinkDuration = blinkDuration;
            this._lineModel = lineModel;
       }

        public AbstractIntervalAction Create(IEnumerable<Line> winLines)
        {
            // The input is materialized once, so Any and the later filter do not enumerate it
            // twice.
            var lines = winLines as Line[] ?? winLines.ToArray();
            // No win lines gives an empty action of zero length instead of a clear-and-blink
            // sequence.
            if (!lines.Any())
            {
                return new EmptyIntervalAction(0);
            }

            return new SequenceInterval(
                new ClearLinesAction(this._lineRenderer),
                this.AddDrawableLines(this.GetColoringLines(lines)),
                new LineBlinkAction(this._lineRenderer, this._blinkDuration, 1, false),
                new ClearLinesAction(this._lineRenderer));
        }

        private IEnumerable<ColoringLine> GetColoringLines(Line[] winLines)
        {
            // LineIndex 0 is skipped, and the other indices map to the model's zero-based index;
            // for example, LineIndex 3 reads GetLine(2). ToList resolves the lines when Create
            // runs, not when the action plays.
            return winLines.Where(line => line.LineIndex != 0).Select(line => this._lineModel.GetLine(line.LineIndex - 1)).ToList();
        }

        private AbstractIntervalAction AddDrawableLines(IEnumerable<ColoringLine> lines)
        {
            return new FuncIntervalAction(
                () =>
                {
                    this._lineRenderer.DrawableLines.AddRange(lines);
                },
                true);
        }
    }
}
