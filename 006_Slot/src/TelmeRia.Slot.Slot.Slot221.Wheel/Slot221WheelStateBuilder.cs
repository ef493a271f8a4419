/*
 * Builds the wheel's four states in order with indices 0 to 3: constant spin, slowdown, stop
 * adjustment and a finishing spin at the slower speed.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221WheelStateBuilder : DefaultWheelStateBuilder<Slot221WheelConfig>
  {
    public override IReadOnlyList<IWheelState> Build(Slot221WheelConfig config)
    {
      var states = new List<IWheelState>();

      var initialSpeed = new RotationSpeed(config.RotationsPerSecond);
      // Example: 2 rotations per second with a factor of 0.5 gives a decelerating speed of 1.
      var deceleratingSpeed = new RotationSpeed(config.RotationsPerSecond * config.DecelerationFactor);

      var state1 = new RotationState()
        .WithDirection(config.Direction)
        .WithDuration(config.RotationDuration)
        .WithIndex(0)
        .WithRotationSpeed(initialSpeed);

      // Ramps from the initial speed to the decelerating speed over DecelerateDuration.
      var state2 = new ChangeSpeedRotationState()
        .WithTargetSpeed(deceleratingSpeed)
                .WithIndex(1)
        .WithDirection(config.Direction)
        .WithDuration(config.DecelerateDuration)
        .WithRotationSpeed(initialSpeed);

      // Index 2 must match the facade's adjust state index; Start sets its stop angle later.
      var state3 = new Slot221RelativeRotationAdjustState()
        .WithDecelerateDuration(config.DecelerateDuration)
        .WithStopDistance(config.StopDistance)
                .WithIndex(2)
        .WithDirection(config.Direction)
        .WithRotationSpeed(deceleratingSpeed)
        .WithDuration(config.DecelerateDuration);

            // Index 3 must match FinishRotationStateIndex; Start replaces this duration with the
            // selected one.
            var state4 = new RotationState()
                .WithDirection(config.Direction)
                .WithDuration(config.DecelerateDuration)
                .WithIndex(3)
                .WithRotationSpeed(deceleratingSpeed);

            states.Add(state1);
      states.Add(state2);
      states.Add(state3);
            states.Add(state4);
      return states;
    }
  }
}
