using TelmeRia.Core.Lines;
using Monosyne.Polyline;

namespace TelmeRia.Slot.SlotCommon.Slot49
{
    /// <summary>
    /// The line model of machine 49's ways: it has no pay lines, only the bounds of the symbols; the line data of an
    /// icon is its line of the colour map, whose colour frames the icon's wins.
    /// </summary>
    public class Slot49NWaysLineModel : DefaultLineModel
    {
        private readonly PolylineSheet _colorMap;

        public Slot49NWaysLineModel(PolylineSheet symbolBounds, PolylineSheet colorMap, int lineWidth)
            : base(null, symbolBounds, null, lineWidth)
        {
            _colorMap = colorMap ?? new PolylineSheet();
        }

        public override PolylinePoints GetLineData(int index) =>
            index >= 0 && index < _colorMap.Lines.Length ? _colorMap.Lines[index] : base.GetLineData(index);
    }
}
