namespace TelmeRia.Slot.Wheel
{
    /// <summary>The part of the circle (in degrees) between StartAngle and EndAngle; MedianAngle is its middle.</summary>
    public class WheelSegment : IWheelSegment
    {
        public WheelSegment(float startAngle, float endAngle)
        {
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public float StartAngle { get; }
        public float EndAngle { get; }
        public float MedianAngle => (StartAngle + EndAngle) / 2;
    }
}
