/*
 * Line model that adds one fixed color, set at construction, to the line geometry and width passed
 * on to DefaultLineModel.
 */
using TelmeRia.Core.Lines;
using Monosyne;
using Monosyne.Polyline;

namespace TelmeRia.Slot.Common.LineModel
{
    public class ColoredLineModel : DefaultLineModel, IColoredLineModel
    {
        private readonly Color _lineColor;

        public ColoredLineModel(PolylineSheet linesData, PolylineSheet symbolsBoundData, PolylineSheet reelsBoundData,
            float lineWidth, Color lineColor) : base(linesData, symbolsBoundData, reelsBoundData, lineWidth)
        {
            _lineColor = lineColor;
        }

        /// <summary>
        /// Ignores index and returns the same color for every line.
        /// </summary>
        public Color GetColor(int index)
        {
            return _lineColor;
        }
    }
}
