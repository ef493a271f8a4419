using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Slot.Wheel
{
    /// <summary>
    /// Lays the added sectors round the wheel one after another in the left (falling angle) direction, from the full
    /// circle down: the circle is cut into equal cells, and each sector spans as many cells as it was added with.
    /// </summary>
    public class LeftCellWheelSectorBuilder : IWheelSectorBuilder
    {
        private readonly List<KeyValuePair<float, IWheelSectorContent>> _sectors = new List<KeyValuePair<float, IWheelSectorContent>>();

        public LeftCellWheelSectorBuilder AddSector(float cellCount, IWheelSectorContent content)
        {
            _sectors.Add(new KeyValuePair<float, IWheelSectorContent>(cellCount, content));
            return this;
        }

        public IReadOnlyList<IWheelSector> Build()
        {
            var totalCells = _sectors.Sum(i => i.Key);
            var result = new List<IWheelSector>();
            var cells = 0f;
            for (var index = 0; index < _sectors.Count; index++)
            {
                var endAngle = WheelUtils.CircleAngle - WheelUtils.CircleAngle * cells / totalCells;
                cells += _sectors[index].Key;
                var startAngle = WheelUtils.CircleAngle - WheelUtils.CircleAngle * cells / totalCells;
                result.Add(new WheelSector(index, _sectors[index].Value, new WheelSegment(startAngle, endAngle)));
            }

            return result;
        }
    }
}
