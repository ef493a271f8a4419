/*
 * Builds the twelve wheel rotation states for this slot from its config. Each state gets an index
 * that matches its place in the returned list. The wheel eases into an endless idle loop,
 * accelerates to full speed and rotates. A pre-adjust state then drives a chain of linear
 * slow-downs, each starting at the previous phase's target speed: full, stopping 1, 2, 3, then
 * anticipation. The idle state is also kept in a public field for callers that need it after
 * Build.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Wheel.WheelStates;
using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot370.Wheel;

public class Slot370WheelStateBuilder : DefaultWheelStateBuilder<Slot370WheelConfig>
{
    /// <summary>
    /// Assigned only inside Build, so it is null until Build has run and is replaced on every call.
    /// </summary>
    public InfinityRotationState IdleState;
    public override IReadOnlyList<IWheelState> Build(Slot370WheelConfig config)
    {
        var idleSpeed = new RotationSpeed(config.IdleRotationsPerSecond);
        // Time for one idle lap in whole milliseconds. At 0.5 rotations per second this is 2000,
        // and at 3 the value 333.3 truncates to 333.
        var idleLapDurationInMilliseconds = (int)(1000f / config.IdleRotationsPerSecond);

        var rotationSpeed = new RotationSpeed(config.RotationsPerSecond);
        var stoppingSpeed1 = new RotationSpeed(config.StoppingPhase1PerSecond);
        var stoppingSpeed2 = new RotationSpeed(config.StoppingPhase2PerSecond);
        var stoppingSpeed3 = new RotationSpeed(config.StoppingPhase3PerSecond);
        var anticipationSpeed = new RotationSpeed(config.AnticipationPerSecond);

        // Eases in from rest to idle speed before the endless idle rotation starts.
        var preIdleState = new AccelerateState()
            .WithIndex(0)
            .WithDirection(config.Direction)
            .WithDuration(config.PreIdleAccelerateDuration)
            .WithRotationSpeed(idleSpeed)
            .WithEasing(t => Cubic.EaseIn(t, 0f, 1f));

        var idleState = new InfinityRotationState()
            .WithIndex(1)
            .WithDirection(config.Direction)
            .WithDuration(idleLapDurationInMilliseconds)
            .WithRotationSpeed(idleSpeed);

        // Starts at idle speed and reaches full rotation speed over AccelerateDuration with a
        // cubic ease-in.
        var accelerateState = new ChangeSpeedRotationState()
            .WithTargetSpeed(rotationSpeed)
            .WithRotationSpeed(idleSpeed)
            .WithIndex(2)
            .WithDirection(config.Direction)
            .WithDuration(config.AccelerateDuration)
            .WithEasing(t => Cubic.EaseIn(t, 0f, 1f));

        var rotationState = new RotationState()
            .WithIndex(3)
            .WithDirection(config.Direction)
            .WithDuration(config.RotationDuration)
            .WithRotationSpeed(rotationSpeed);

        // Each stopping phase's WithRotationSpeed is the previous phase's WithTargetSpeed, so the
        // speed carries over from one phase to the next without a jump.
        var stopping1State = new ChangeSpeedLinearRotationWithCalculationState()
            .WithTargetSpeed(stoppingSpeed1)
            .WithRotationSpeed(rotationSpeed)
            .WithIndex(5)
            .WithDirection(config.Direction)
            .WithDuration(config.DecelerateDuration)
            .WithEasing(t => Linear.LinearOnUnitInterval(t));


        var stopping2State = new ChangeSpeedLinearRotationWithCalculationState()
            .WithTargetSpeed(stoppingSpeed2)
            .WithRotationSpeed(stoppingSpeed1)
            .WithIndex(6)
            .WithDirection(config.Direction)
            .WithDuration(config.Stopping1To2Duration)
            .WithEasing(t => Linear.LinearOnUnitInterval(t));

        var stopping3State = new ChangeSpeedLinearRotationWithCalculationState()
            .WithTargetSpeed(stoppingSpeed3)
            .WithRotationSpeed(stoppingSpeed2)
            .WithIndex(7)
            .WithDirection(config.Direction)
            .WithDuration(config.Stopping2To3Duration)
            .WithEasing(t => Linear.LinearOnUnitInterval(t));

        var anticipationStopState = new ChangeSpeedLinearRotationWithCalculationState()
            .WithTargetSpeed(anticipationSpeed)
            .WithRotationSpeed(stoppingSpeed3)
            .WithIndex(8)
            .WithDirection(config.Direction)
            .WithDuration(config.Stopping3ToAnticipationDuration)
            .WithEasing(t => Linear.LinearOnUnitInterval(t));

        // Extra turn at anticipation speed, set up here with MinAngle. The same instance is also
        // handed to the pre-adjust state.
        var additionalRotationState = new AdditionalRotatingState()
            .WithRotationAngle(config.MinAngle)
            .WithIndex(9)
            .WithDirection(config.Direction)
            .WithRotationSpeed(anticipationSpeed);

        // Unlike the calculated stop state below, this final adjustment is not in the pre-adjust
        // state's list.
        var rotationAdjustState = new RelativeRotationAdjustState()
            .WithDecelerateDuration(config.StopDuration)
            .WithStopDistance(config.StopDistance)
            .WithIndex(10)
            .WithDirection(config.Direction)
            .WithRotationSpeed(anticipationSpeed);

        var calculationStopState = new CalculatedAccelerateState()
            .WithIndex(11)
            .WithDirection(config.Direction)
            .WithRotationSpeed(anticipationSpeed)
            .WithDuration(config.StopDuration)
            .WithEasing(t => Linear.LinearOnUnitInterval(t));

        // Has index 4 but is built last because it needs the stopping, anticipation, additional
        // rotation and calculated stop states already created. It is given the range MinAngle to
        // MaxAngle for a random end angle.
        var rotationPreAdjustState = new RotationPreAdjustStateWithRandomAnticipation(new List<IWheelStateAngleRotation> 
        { stopping1State as ChangeSpeedLinearRotationWithCalculationState, stopping2State as ChangeSpeedLinearRotationWithCalculationState, stopping3State as ChangeSpeedLinearRotationWithCalculationState, anticipationStopState as ChangeSpeedLinearRotationWithCalculationState, additionalRotationState as AdditionalRotatingState, calculationStopState as CalculatedAccelerateState })
            .WithRandonEndRotationAngleRange(config.MinAngle, config.MaxAngle)
            .WithAdditionalRotationState(additionalRotationState as AdditionalRotatingState)
            .WithRotationSpeed(rotationSpeed)
            .WithIndex(4)
            .WithDirection(config.Direction);

        IdleState  = idleState as InfinityRotationState;

        // Ordered by index from 0 to 11, so a state's position in this list equals its index.
        return new List<IWheelState> { preIdleState, idleState, accelerateState, rotationState, rotationPreAdjustState, 
            stopping1State, stopping2State, stopping3State, anticipationStopState,
            additionalRotationState, rotationAdjustState,calculationStopState };
     
            
    }
}
