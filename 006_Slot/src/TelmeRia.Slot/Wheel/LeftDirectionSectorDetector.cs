namespace TelmeRia.Slot.Wheel
{
    /// <summary>
    /// The sector under the pointer of a wheel laid in the left direction: the one whose segment holds the angle, its
    /// end included and its start not (a full turn counts as the circle's end, not as 0).
    /// </summary>
    public class LeftDirectionSectorDetector : ISectorDetector
    {
        public bool IsCurrentSector(IWheelSector sector, float angle)
        {
            var circleAngle = WheelUtils.AsCircleAngle(angle);
            if (circleAngle == 0)
            {
                circleAngle = WheelUtils.CircleAngle;
            }

            return circleAngle > sector.Segment.StartAngle && circleAngle <= sector.Segment.EndAngle;
        }
    }
}
