using System;
using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Shared.Slot.Wheel.WheelStates
{
    /// <summary>
    /// Turns the wheel on by a set angle at a steady speed (the duration follows from the angle and the speed).
    /// </summary>
    public class AdditionalRotatingState : RotationState, IWheelStateAngleRotation
    {
        private float _rotationAngle;

        protected override int GetDuration()
        {
            return Convert.ToInt32(_rotationAngle / Speed.AnglePerMillisecond);
        }

        protected override float GetEndAngle(int duration)
        {
            return CurrentAngle + GetResultAngleOffset();
        }

        public float GetResultAngleOffset()
        {
            return Direction * _rotationAngle;
        }

        public AdditionalRotatingState WithRotationAngle(float angle)
        {
            _rotationAngle = angle;
            return this;
        }
    }
}
