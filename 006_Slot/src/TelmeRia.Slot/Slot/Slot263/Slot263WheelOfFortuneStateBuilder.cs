/*
 * Builds the four wheel motion phases in order: accelerate, constant spin, stop adjustment and
 * settle. All of them share one rotation speed and the config's direction.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    public class Slot263WheelOfFortuneStateBuilder: DefaultWheelStateBuilder<IWheelConfig>
    {
        public override IReadOnlyList<IWheelState> Build(IWheelConfig config)
        {
            var rotationSpeed = new RotationSpeed(config.RotationsPerSecond);
            // Index 0 accelerates over AccelerateDuration with a cubic ease-in.
            var accelerateStratState = new AccelerateState().WithIndex(0)
                .WithDuration(config.AccelerateDuration).WithRotationSpeed(rotationSpeed).WithEasing(t => Cubic.EaseIn(t, 0, 1))
                .WithDirection(config.Direction);
            // Index 1 spins at constant speed for RotationDuration.
            var rotateState = new RotationState().WithIndex(1)
                .WithDuration(config.RotationDuration).WithRotationSpeed(rotationSpeed).WithDirection(config.Direction);
            // Index 2 decelerates over DecelerateDuration and stops StopDistance relative to the
            // target.
            var stopRotation = new RelativeRotationAdjustState().WithDecelerateDuration(config.DecelerateDuration)
                .WithStopDistance(config.StopDistance).WithIndex(2).WithRotationSpeed(rotationSpeed).WithDirection(config.Direction);
            // Index 3 reuses DecelerateDuration with a Back ease-out, which overshoots slightly
            // before settling.
            var accelerateEndState = new AccelerateState().WithIndex(3)
                .WithDuration(config.DecelerateDuration).WithRotationSpeed(rotationSpeed).WithEasing(t => Back.EaseOut(t, 0, 1))
                .WithDirection(config.Direction);

            return new List<IWheelState> {accelerateStratState, rotateState, stopRotation, accelerateEndState};
        }
    }
}
