using Monosyne.Polyline;

namespace TelmeRia.Slot.LineAllocator.Builders
{
    /// <summary>The polylines a line config lays out: the pay lines, the frame of each cell and the bounds of each reel.</summary>
    public class LineModel
    {
        public LineModel(PolylineSheet linesData, PolylineSheet symbolsData, PolylineSheet reelsData)
        {
            LinesData = linesData;
            SymbolsData = symbolsData;
            ReelsData = reelsData;
        }

        public PolylineSheet LinesData { get; }

        public PolylineSheet SymbolsData { get; }

        public PolylineSheet ReelsData { get; }
    }
}
