using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Shared.Slot.Wheel.WheelStates
{
    /// <summary>
    /// Turns the wheel at a steady speed up to the angle from which the states after it (whose distances are known
    /// in advance) bring it to the middle of the stop sector. Before that it gives the additional rotating state a
    /// random angle from the end rotation range, so the slow last part of the stop is not the same every time.
    /// </summary>
    public class RotationPreAdjustStateWithRandomAnticipation : RotationState
    {
        private static readonly Random Random = new Random();

        private readonly IReadOnlyList<IWheelStateAngleRotation> _nextStates;
        private AdditionalRotatingState _additionalRotationState;
        private float _minEndRotationAngle;
        private float _maxEndRotationAngle;
        private float _distance;

        public RotationPreAdjustStateWithRandomAnticipation(IReadOnlyList<IWheelStateAngleRotation> nextStates)
        {
            _nextStates = nextStates;
        }

        public override void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
            var endRotationAngle = _minEndRotationAngle + (float)Random.NextDouble() * (_maxEndRotationAngle - _minEndRotationAngle);
            _additionalRotationState?.WithRotationAngle(endRotationAngle);

            var nextStatesOffset = _nextStates.Sum(s => s.GetResultAngleOffset());
            var targetAngle = WheelUtils.AsCircleAngle(stopSector.Segment.MedianAngle - nextStatesOffset);
            _distance = WheelUtils.GetDistance(targetAngle, currentAngle, Direction);
            base.PrepareAction(currentAngle, stopSector);
        }

        protected override int GetDuration()
        {
            return Convert.ToInt32(_distance / Speed.AnglePerMillisecond);
        }

        protected override float GetEndAngle(int duration)
        {
            return CurrentAngle + Direction * _distance;
        }

        public RotationPreAdjustStateWithRandomAnticipation WithRandonEndRotationAngleRange(float minAngle, float maxAngle)
        {
            _minEndRotationAngle = minAngle;
            _maxEndRotationAngle = maxAngle;
            return this;
        }

        public RotationPreAdjustStateWithRandomAnticipation WithAdditionalRotationState(AdditionalRotatingState state)
        {
            _additionalRotationState = state;
            return this;
        }
    }
}
