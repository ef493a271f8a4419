using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Slot.Wheel
{
    /// <summary>One sector of a wheel: its index, what it holds and the part of the circle it covers.</summary>
    public class WheelSector : IWheelSector
    {
        public WheelSector(int index, IWheelSectorContent content, IWheelSegment segment)
        {
            Index = index;
            Content = content;
            Segment = segment;
        }

        public int Index { get; }
        public IWheelSectorContent Content { get; }
        public IWheelSegment Segment { get; }
    }
}
