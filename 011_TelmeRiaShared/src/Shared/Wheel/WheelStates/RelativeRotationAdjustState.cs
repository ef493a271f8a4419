/*
 * Ends the adjust run at the angle from which the deceleration lands on the stop sector's median
 * angle.
 */
namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class RelativeRotationAdjustState : RotationAdjustState
    {
        private float _stopAngle;
        private int _decelerateDuration;

        protected override float StopDistanceAngle
        {
            get
            {
                // With a median of 90 and a decelerate distance of 180, the run ends at (360 + 90
                // - 180) % 360 = 270, and decelerating 180 degrees from there reaches 90.
                var accelerateDistanceAngle = WheelUtils.AsCircleAngle(GetAccelerateDistance(_decelerateDuration));
                var distance = WheelUtils.GetDistance(_stopAngle, accelerateDistanceAngle);
                return distance;
            }
        }

        public override void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            // Stored before the base prepares, because the base computes the duration from
            // StopDistanceAngle.
            _stopAngle = stopSector.Segment.MedianAngle;
            base.PrepareAction(currentAngle, stopSector);
        }

        public RelativeRotationAdjustState WithDecelerateDuration(int decelerateDuration)
        {
            _decelerateDuration = decelerateDuration;
            return this;
        }

        protected override void VerifyState()
        {
            base.VerifyState();
            if (_decelerateDuration == 0)
            {
                ThrowIsNotAssigned(nameof(_decelerateDuration));
            }
        }
    }
}
