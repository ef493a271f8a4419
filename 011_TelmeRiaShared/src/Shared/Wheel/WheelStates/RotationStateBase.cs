/*
 * Base for the wheel's rotation phases. Builder-style setters configure index, direction, speed,
 * duration and easing. PrepareAction turns these into an interpolation from the current angle to
 * an end angle that subclasses compute. Each interpolated value is wrapped into 0 to 360 and
 * raised as AngleChanged, which the controller follows.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using System;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Wheel.WheelStates
{
    public abstract class RotationStateBase : IWheelState
    {
        /// <summary>
        /// -1 means unset, and VerifyState rejects it.
        /// </summary>
        public int Index { get; private set; } = -1;

        protected int Direction;
        protected RotationSpeed Speed;
        protected float CurrentAngle;
        protected Func<float, float> TimeFunction;
        protected InterpolateIntervalAction<float> _action;

        public int Duration { get; protected set; }

        public virtual AbstractIntervalAction Action => _action;

        protected RotationStateBase()
        {
            // Linear timing unless WithEasing replaces it.
            TimeFunction = Linear.LinearOnUnitIntervalDelegate;
        }

        public virtual void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            VerifyState();
            // Set before the duration and end angle are computed, because subclasses read it
            // there.
            CurrentAngle = currentAngle;
            int duration = GetDuration();
            _action = new InterpolateIntervalAction<float>
            {
                StartValue = currentAngle,
                EndValue = GetEndAngle(duration),
                DurationInMilliseconds = duration,
                InterpolateFunction = MathHelper.LinearFloatInterpolationDelegate,
                TimeFunction = TimeFunction
            };
            // Each PrepareAction creates a new action. OnActionDone removes these handlers, so a
            // finished action stops raising angles.
            _action.ValueChange += OnValueChanged;
            _action.Done += OnActionDone;
        }

        protected virtual void OnActionDone()
        {
            _action.Done -= OnActionDone;
            _action.ValueChange -= OnValueChanged;
        }

        protected virtual void OnValueChanged(float value)
        {
            // The interpolated value may pass 360 or go below zero; for example, 450 is raised as
            // 90.
            float newAngle = WheelUtils.AsCircleAngle(value);
            AngleChanged?.Invoke(newAngle);
        }

        protected virtual int GetDuration()
        {
            return Duration;
        }

        protected abstract float GetEndAngle(int duration);
        public event Action<float> AngleChanged;

        protected virtual float GetAccelerateDistance(int duration)
        {
            // Half the constant-speed distance: 1 rotation per second over 1000 ms gives 0.5 ×
            // 0.001 × 360 × 1000 = 180 degrees, negative for a negative direction.
            return Direction * Speed.RotationsPerMillisecond * WheelUtils.CircleAngle * duration * 0.5f;
        }

        protected virtual void VerifyState()
        {
            if (Speed == null)
            {
                ThrowIsNotAssigned(nameof(Speed));
            }

            // Direction multiplies every distance, so zero would leave the wheel standing still.
            if (Direction == 0)
            {
                ThrowIsNotAssigned(nameof(Direction));
            }

            if (Index < 0)
            {
               ThrowIsNotAssigned(nameof(Index));
            }
        }

        protected void ThrowIsNotAssigned(string name)
        {
            throw new InvalidOperationException(name + " is not assigned");
        }

        public RotationStateBase WithIndex(int index)
        {
            Index = index;
            return this;
        }

        public RotationStateBase WithDirection(WheelDirection direction)
        {
            Direction = (int)direction;
            return this;
        }

        public RotationStateBase WithRotationSpeed(RotationSpeed speed)
        {
            Speed = speed;
            return this;
        }

        public RotationStateBase WithDuration(int duration)
        {
            Duration = duration;
            return this;
        }

        public RotationStateBase WithEasing(Func<float, float> easingFunc)
        {
            TimeFunction = easingFunc;
            return this;
        }
    }
}
