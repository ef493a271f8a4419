/*
 * Moves the wheel from one speed to another at a steady rate of change. PrepareAction sets up an
 * interpolation of a progress value from 0 to 1 over GetDuration(). OnValueChanged turns each
 * progress value into an angle measured from the angle the state started at. GetResultAngleOffset
 * gives the whole distance before the state starts. WithTargetSpeed has to be called before
 * PrepareAction, because VerifyState reports _targetSpeed as not assigned while it is null.
 */
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Shared.Slot.Wheel.WheelStates
{
    /// <summary>
    /// Changes the speed linearly from Speed to TargetSpeed over Duration. The angle is calculated from the elapsed
    /// part of the duration (not summed frame by frame), so the distance it turns is known before it starts.
    /// </summary>
    public class ChangeSpeedLinearRotationWithCalculationState : RotationStateBase, IWheelStateAngleRotation
    {
        private RotationSpeed _targetSpeed;
        private float _startAngle;

        public override void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            VerifyState();
            CurrentAngle = currentAngle;
            // _startAngle stays fixed while CurrentAngle moves, so each frame's angle depends only
            // on its progress value.
            _startAngle = currentAngle;
            _action = new InterpolateIntervalAction<float>
            {
                StartValue = 0f,
                EndValue = 1f,
                DurationInMilliseconds = GetDuration(),
                InterpolateFunction = MathHelper.LinearFloatInterpolationDelegate,
                TimeFunction = TimeFunction
            };
            _action.ValueChange += OnValueChanged;
            _action.Done += OnActionDone;
        }

        protected override void OnValueChanged(float progress)
        {
            float duration = GetDuration();
            float startSpeed = Speed.AnglePerMillisecond;
            float speedChange = _targetSpeed.AnglePerMillisecond - startSpeed;
            // Integrates a speed that changes linearly, taken at progress p. For example, with
            // Speed 0.2, TargetSpeed 0.6 and a duration of 1000 ms, p = 0.5 gives 1000 * (0.1 +
            // 0.5 * 0.4 * 0.25) = 150, and p = 1 gives 400.
            CurrentAngle = _startAngle + Direction * duration * (startSpeed * progress + 0.5f * speedChange * progress * progress);
            base.OnValueChanged(CurrentAngle);
        }

        protected override float GetEndAngle(int duration)
        {
            return CurrentAngle + GetResultAngleOffset();
        }

        public float GetResultAngleOffset()
        {
            // The mean of the two speeds times the duration, in the direction of rotation. This
            // equals the angle OnValueChanged reaches at progress 1 (for the example above, 0.5 *
            // 0.8 * 1000 = 400).
            return Direction * 0.5f * (Speed.AnglePerMillisecond + _targetSpeed.AnglePerMillisecond) * GetDuration();
        }

        public ChangeSpeedLinearRotationWithCalculationState WithTargetSpeed(RotationSpeed speed)
        {
            _targetSpeed = speed;
            return this;
        }

        protected override void VerifyState()
        {
            base.VerifyState();
            if (_targetSpeed == null)
            {
                ThrowIsNotAssigned(nameof(_targetSpeed));
            }
        }
    }
}
