namespace TelmeRia.Slot.Wheel
{
    /// <summary>
    /// Lays the added sectors round the wheel one after another in the left (falling angle) direction, from the full
    /// circle down: the circle is cut into equal cells, and each sector spans as many cells as it was added with.
    /// </summary>
    public class LeftCellWheelSectorBuilder : RightCellWheelSectorBuilder
    {
        protected override WheelSegment CreateSegment(float from, float to)
            => new WheelSegment(WheelUtils.CircleAngle - WheelUtils.CircleAngle * to, WheelUtils.CircleAngle - WheelUtils.CircleAngle * from);
    }
}
