using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Shared.Slot.Wheel.Sector
{
    /// <summary>
    /// A stop sector that can be chosen after the wheel started: it stands for one of the wheel's sectors (the first
    /// until SetSector picks another by index), so the states that stop the wheel read the sector set last.
    /// </summary>
    public class DynamicWheelSector : IWheelSector
    {
        private readonly IReadOnlyList<IWheelSector> _sectors;
        private IWheelSector _sector;

        public DynamicWheelSector(IReadOnlyList<IWheelSector> sectors)
        {
            _sectors = sectors;
            _sector = sectors.First();
        }

        public int Index => _sector.Index;
        public IWheelSectorContent Content => _sector.Content;
        public IWheelSegment Segment => _sector.Segment;

        public void SetSector(int sectorIndex)
        {
            _sector = _sectors.First(i => i.Index == sectorIndex);
        }
    }
}
