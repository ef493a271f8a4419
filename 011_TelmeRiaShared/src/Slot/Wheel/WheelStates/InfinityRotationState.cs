using Monosyne.Actions.Interval;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Shared.Slot.Wheel.WheelStates
{
    /// <summary>
    /// Turns the wheel at a steady speed, lap after lap (Duration is one lap), until Complete is called: the idle
    /// rotation that runs while the stop sector is not known yet.
    /// </summary>
    public class InfinityRotationState : RotationStateBase
    {
        private InfinityRotationAction _infinityAction;

        public override AbstractIntervalAction Action => _infinityAction;

        public override void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            VerifyState();
            CurrentAngle = currentAngle;
            _infinityAction = new InfinityRotationAction(this) { DurationInMilliseconds = GetDuration() };
        }

        /// <summary>Ends the rotation: the wheel goes on to the next state.</summary>
        public void Complete()
        {
            _infinityAction?.Complete();
        }

        protected override float GetEndAngle(int duration)
        {
            return CurrentAngle + Speed.RotationsPerMillisecond * WheelUtils.CircleAngle * duration * Direction;
        }

        private class InfinityRotationAction : AbstractIntervalAction
        {
            private readonly InfinityRotationState _state;
            private bool _completed;

            public InfinityRotationAction(InfinityRotationState state)
            {
                _state = state;
            }

            public void Complete()
            {
                _completed = true;
            }

            protected override bool Update(float elapsedTime, float lastUpdateTime)
            {
                _state.OnValueChanged(_state.GetEndAngle((int)elapsedTime));
                return _completed;
            }
        }
    }
}
