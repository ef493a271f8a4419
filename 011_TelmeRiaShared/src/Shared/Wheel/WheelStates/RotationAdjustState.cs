/*
 * Rotates at constant speed only as far as a stop angle and derives the duration from the
 * remaining distance.
 */
using System;

namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class RotationAdjustState : RotationState
    {
        protected float StopDistance;

        /// <summary>
        /// StopDistance is a fraction of a full turn: 0.25 gives 90 degrees.
        /// </summary>
        protected virtual float StopDistanceAngle => WheelUtils.AsCircleAngle(WheelUtils.CircleAngle * StopDistance);

        protected override int GetDuration()
        {
            var distance = WheelUtils.GetDistance(StopDistanceAngle, CurrentAngle, Direction);
            if (distance <= 0)
            {
                return 0;
            }
            // At 1 rotation per second, which is 0.36 degrees per ms, a distance of 170 gives 472
            // ms after rounding.
            return Convert.ToInt32(distance / Speed.AnglePerMillisecond);
        }

        public RotationAdjustState WithStopDistance(float rotationsPerSecond)
        {
            StopDistance = rotationsPerSecond;
            return this;
        }

        protected override void VerifyState()
        {
            base.VerifyState();
            // RelativeRotationAdjustState inherits this check, so it needs a positive StopDistance
            // too.
            if (StopDistance <= 0)
            {
                ThrowIsNotAssigned(nameof(StopDistance));
            }
        }
    }
}
