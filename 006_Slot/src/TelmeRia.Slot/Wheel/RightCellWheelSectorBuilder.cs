using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Slot.Wheel
{
    /// <summary>
    /// Lays the added sectors round the wheel one after another in the right (growing angle) direction: the circle is
    /// cut into equal cells, and each sector spans as many cells as it was added with.
    /// </summary>
    public class RightCellWheelSectorBuilder : IWheelSectorBuilder
    {
        private readonly List<KeyValuePair<float, IWheelSectorContent>> _sectors = new List<KeyValuePair<float, IWheelSectorContent>>();

        public RightCellWheelSectorBuilder AddSector(float cellCount, IWheelSectorContent content)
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
                var from = cells / totalCells;
                cells += _sectors[index].Key;
                result.Add(new WheelSector(index, _sectors[index].Value, CreateSegment(from, cells / totalCells)));
            }

            return result;
        }

        /// <summary>The segment of the circle between two shares of it (0 to 1) laid so far.</summary>
        protected virtual WheelSegment CreateSegment(float from, float to)
            => new WheelSegment(WheelUtils.CircleAngle * from, WheelUtils.CircleAngle * to);
    }
}
