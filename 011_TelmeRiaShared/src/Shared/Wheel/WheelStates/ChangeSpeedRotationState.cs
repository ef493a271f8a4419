/*
 * Ramps the rotation speed from the current speed to a target speed over the duration and
 * integrates the angle frame by frame, rather than interpolating the angle itself.
 */
using Monosyne.Actions.Interval;
using System;
using Monosyne.Utils;

namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class ChangeSpeedRotationState : RotationStateBase
    {
        protected RotationSpeed TargetSpeed;

        protected float LastSpeed { get; set; }
        protected float LastTime { get; set; }

        public override void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            // Reset so that a reused state does not start from an old elapsed time.
            LastTime = 0f;
            VerifyState();
            LastSpeed = Speed.AnglePerMillisecond;
            CurrentAngle = currentAngle;
            var duration = GetDuration();
            _action = new InterpolateIntervalAction<float>
            {
                StartValue = Speed.AnglePerMillisecond,
                EndValue = TargetSpeed.AnglePerMillisecond,
                DurationInMilliseconds = duration,
                InterpolateFunction = MathHelper.LinearFloatInterpolationDelegate,
                TimeFunction = TimeFunction
            };
            _action.ValueChange += OnValueChanged;
            _action.Done += OnActionDone;
        }

        protected override void OnValueChanged(float value)
        {
            // Trapezoid step: with a last speed of 0.36, a new speed of 0.72 degrees per ms and 16
            // ms elapsed, the wheel moves 0.5 × 1.08 × 16 = 8.64 degrees, signed by Direction.
            float deltaTime = _action.ElapsedTime - LastTime;
            float newValueScaled = value;
            float accelerateDistance = Direction *  0.5f * (newValueScaled + LastSpeed) * deltaTime;
            CurrentAngle += accelerateDistance;
            LastSpeed = newValueScaled; 
            LastTime = _action.ElapsedTime;
            // The accumulated, unwrapped angle goes to the base, which wraps it into 0 to 360
            // before raising AngleChanged.
            base.OnValueChanged(CurrentAngle);
        }

        protected override float GetEndAngle(int duration)
        {
            // PrepareAction here does not call the base version, so a normal spin does not reach
            // this.
            throw new NotSupportedException("distance calculation is performing every frame, so result distance is not calculated until last frame");
        }

        public ChangeSpeedRotationState WithTargetSpeed(RotationSpeed speed)
        {
            TargetSpeed = speed;
            return this;
        }

        protected override void VerifyState()
        {
            base.VerifyState();
            if (TargetSpeed == null)
            {
                ThrowIsNotAssigned(nameof(TargetSpeed));
            }
        }
    }
}
