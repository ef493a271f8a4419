namespace TelmeRia.Slot.Wheel
{
    /// <summary>The sector under the pointer is the one whose segment (start to end, in the right direction) holds the angle.</summary>
    public class RightDirectionSectorDetector : ISectorDetector
    {
        public bool IsCurrentSector(IWheelSector sector, float angle)
        {
            var circleAngle = WheelUtils.AsCircleAngle(angle);
            return circleAngle >= sector.Segment.StartAngle && circleAngle < sector.Segment.EndAngle;
        }
    }
}
