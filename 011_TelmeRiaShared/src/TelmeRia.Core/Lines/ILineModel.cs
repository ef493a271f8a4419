using System.Linq;
using Monosyne;
using Monosyne.Polyline;

namespace TelmeRia.Core.Lines
{
    /// <summary>The slot's drawable lines: pay lines, the bounds of each symbol cell and of each reel.</summary>
    public interface ILineModel
    {
        int LineCount { get; }
        int SymbolBoundLineCount { get; }
        int ReelBoundLineCount { get; }
        ColoringLine GetLine(int index);
        PolylinePoints GetLineData(int index);
        /// <summary>The frame of a cell; index is the icon position (line * reelCount + reel).</summary>
        ColoringLine GetSymbolBoundLine(int index);
        PolylinePoints GetSymbolBoundLineData(int index);
        ColoringLine GetReelBoundLine(int index, int icon);
        PolylinePoints GetReelBoundLineData(int index, int icon = -1);
    }

    /// <summary>A polyline drawn in one colour.</summary>
    public class ColoringLine
    {
        private Color _color;

        public ColoringLine(Color color, Polyline line)
        {
            Line = line;
            Color = color;
        }

        public Polyline Line { get; }

        /// <summary>The line's colour; setting it colours every vertex.</summary>
        public Color Color
        {
            get => _color;
            set { _color = value; Line?.SetColor(value); }
        }

        /// <summary>A copy with points of its own (colouring the copy leaves this one as it is).</summary>
        public ColoringLine Clone() =>
            new ColoringLine(Color, new Polyline(Line.Vertices.Select(v => new PolylinePoint(v.Position, v.Color)), Line.Width, Line.IsClosed));
    }

    /// <summary>The line model read from polyline sheets: pay lines, symbol bounds and reel bounds.</summary>
    public class DefaultLineModel : ILineModel
    {
        protected readonly PolylineSheet _linesData;
        protected readonly PolylineSheet _symbolsBoundData;
        protected readonly PolylineSheet _reelsBoundData;
        protected readonly ColoringLine[] _drawableLines;
        protected readonly ColoringLine[] _drawableSymbolsBound;
        protected readonly ColoringLine[] _drawableReelsBound;

        public DefaultLineModel(PolylineSheet linesData, PolylineSheet symbolsBoundData, PolylineSheet reelsBoundData, float lineWidth)
        {
            _linesData = linesData ?? new PolylineSheet();
            _symbolsBoundData = symbolsBoundData ?? new PolylineSheet();
            _reelsBoundData = reelsBoundData ?? new PolylineSheet();
            _drawableLines = MakeColoringLines(_linesData, lineWidth, false);
            _drawableSymbolsBound = MakeColoringLines(_symbolsBoundData, lineWidth, true);
            _drawableReelsBound = MakeColoringLines(_reelsBoundData, lineWidth, true);
        }

        public PolylineSheet LinesData => _linesData;
        public PolylineSheet SymbolsData => _symbolsBoundData;
        public PolylineSheet ReelsData => _reelsBoundData;

        public int LineCount => _drawableLines.Length;
        public int SymbolBoundLineCount => _drawableSymbolsBound.Length;
        public int ReelBoundLineCount => _drawableReelsBound.Length;

        protected static ColoringLine[] MakeColoringLines(PolylineSheet sheet, float lineWidth, bool isClosedLine) =>
            sheet.Lines.Select(l => new ColoringLine(l.Count > 0 ? l[0].Color : Color.White, new Polyline(l.Points, lineWidth, isClosedLine))).ToArray();

        public virtual ColoringLine GetLine(int index) => _drawableLines[index];
        public virtual PolylinePoints GetLineData(int index) => _linesData.Lines[index];
        public virtual ColoringLine GetSymbolBoundLine(int index) => _drawableSymbolsBound[index];
        public virtual PolylinePoints GetSymbolBoundLineData(int index) => _symbolsBoundData.Lines[index];
        public virtual ColoringLine GetReelBoundLine(int index, int icon) => _drawableReelsBound[index];
        public virtual PolylinePoints GetReelBoundLineData(int index, int icon = -1) => _reelsBoundData.Lines[index];
    }
}
