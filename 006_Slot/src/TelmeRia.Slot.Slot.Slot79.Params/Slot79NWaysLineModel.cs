/*
 * Line model for a layout with no pay lines to draw. Line and reel-bound queries all return one
 * transparent single-point placeholder. Symbol-bound outlines come from one polyline sheet, and
 * icon colors from another. The outlines are built once in the constructor as closed white
 * polylines of the given width. GetColor folds the variant ids of the wild, rhino and bonus icons
 * onto their origin id before reading the color sheet.
 */
using Monosyne;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Core.Lines;

namespace TelmeRia.Slot.Slot.Slot79.Params
{
    public class Slot79NWaysLineModel : IColoredLineModel
    {
        protected readonly ColoringLine[] _drawableSymbolsBound;
        protected readonly PolylineSheet _symbolsBoundData;
        private readonly PolylineSheet _colorData;

        /// <summary>
        /// This single point at the origin is shared by GetLineData, GetReelBoundLineData and
        /// DefaultLine, so every placeholder query returns the same points.
        /// </summary>
        private readonly PolylinePoints DefaultPolylineData = new PolylinePoints(new[] { new PolylinePoint(Vector2D.Zero) });
        private readonly ColoringLine DefaultLine;

        public Slot79NWaysLineModel(PolylineSheet symbolsBoundData, PolylineSheet colorData, float lineWidth)
        {
            _symbolsBoundData = symbolsBoundData;
            _colorData = colorData;
            _drawableSymbolsBound = MakeColoringLine(_symbolsBoundData, lineWidth, true);
            // The line is transparent and open, so drawing it shows nothing.
            DefaultLine = new ColoringLine(Color.Transparent, new Polyline(DefaultPolylineData.Points, lineWidth, false));
        }

        private ColoringLine[] MakeColoringLine(PolylineSheet linesData, float lineWidth, bool isClosedLine)
        {
            // There is one ColoringLine per sheet line, in the same order, so index i in
            // GetSymbolBoundLine matches Lines[i] in GetSymbolBoundLineData.
            ColoringLine[] result = new ColoringLine[linesData.Lines.Length];
            for (int i = 0; i < linesData.Lines.Length; ++i)
            {
                result[i] = new ColoringLine(Color.White, new Polyline(linesData.Lines[i].Points, lineWidth, isClosedLine));
            }
            return result;
        }

        /// <summary>
        /// The index is ignored, because LineCount reports only the one placeholder line.
        /// </summary>
        public ColoringLine GetLine(int index)
        {
            return DefaultLine;
        }

        public PolylinePoints GetLineData(int index)
        {
            return DefaultPolylineData;
        }

        public ColoringLine GetSymbolBoundLine(int index)
        {
            return _drawableSymbolsBound[index];
        }

        public PolylinePoints GetSymbolBoundLineData(int index)
        {
            return _symbolsBoundData.Lines[index];
        }

        public virtual ColoringLine GetReelBoundLine(int index, int icon)
        {
            return DefaultLine;
        }

        public virtual PolylinePoints GetReelBoundLineData(int index, int icon = -1)
        {
            return DefaultPolylineData;
        }

        public Color GetColor(int index)
        {
            if (Slot79Constants.WILD_ICONS.Contains(index))
            {
                index = Slot79Constants.ORIGIN_WILD_ICON_INDEX;
            }
            else if (Slot79Constants.RHINO_ICONS.Contains(index))
            {
                index = Slot79Constants.ORIGIN_RHINO_ICON_INDEX;
            }
            else if(Slot79Constants.BONUS_ICONS.Contains(index))
            {
                index = Slot79Constants.ORIGIN_BONUS_ICON_INDEX;
            }
            
            // The color sheet is addressed by icon id minus one. Icon 15 is a wild, so it maps to
            // 2 and reads Lines[1]. Ids must therefore be at least 1 and no greater than the
            // sheet's line count.
            return _colorData.Lines[index - 1].Points[0].Color;
        }

        public int LineCount { get { return 1; } }
        public int SymbolBoundLineCount { get { return _drawableSymbolsBound.Length; } }
        /// <summary>
        /// Zero tells callers there are no reel-bound lines, even though the getters still answer
        /// with the placeholder.
        /// </summary>
        public int ReelBoundLineCount { get { return 0; } }
    }
}
