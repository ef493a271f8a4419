/*
 * Builds the ordered list of rotation states for this wheel from the config. The first two states
 * speed the wheel up to an idle spin and hold it in an infinite rotation. Later states speed up to
 * full rotation, slow down through three stopping phases into an anticipation speed, and finish
 * with an adjusting stop on the target sector. Each speed-changing state starts at the previous
 * state's target speed, so speed never jumps between phases. The idle state is exposed so the
 * facade can end it.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Wheel.WheelStates;
using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.Wheel
{
    public class Slot369WheelStateBuilder : DefaultWheelStateBuilder<Slot369WheelConfig>
    {
        /// <summary>
        /// Null until Build runs; the facade reads it straight after Build to complete the idle
        /// spin later.
        /// </summary>
        public InfinityRotationState IdleState;
        
        public override IReadOnlyList<IWheelState> Build(Slot369WheelConfig config)
        {
            var idleSpeed = new RotationSpeed(config.IdleRotationsPerSecond);
            // Duration of one idle turn, truncated to an int. For example, 0.5 rotations per
            // second gives 2000, and 4 gives 250.
            var idleDuration = (int)(1000 / config.IdleRotationsPerSecond);
            var rotationSpeed = new RotationSpeed(config.RotationsPerSecond);
            var stoppingSpeed1 = new RotationSpeed(config.StoppingPhase1PerSecond);
            var stoppingSpeed2 = new RotationSpeed(config.StoppingPhase2PerSecond);
            var stoppingSpeed3 = new RotationSpeed(config.StoppingPhase3PerSecond);
            var anticipationSpeed = new RotationSpeed(config.AnticipationPerSecond);

            // Eases from rest up to the idle speed with a cubic ease-in over
            // PreIdleAccelerateDuration.
            var preIdleAccelerateState = new AccelerateState()
                .WithIndex(0)
                .WithDirection(config.Direction)
                .WithDuration(config.PreIdleAccelerateDuration)
                .WithRotationSpeed(idleSpeed)
                .WithEasing((t) => Cubic.EaseIn(t, 0, 1));
            
            var idleState = new InfinityRotationState()
                .WithIndex(1)
                .WithDirection(config.Direction)
                .WithDuration(idleDuration)
                .WithRotationSpeed(idleSpeed);

            // Starts at idle speed and eases up to the full rotation speed.
            var accelerateState = new ChangeSpeedRotationState()
                .WithTargetSpeed(rotationSpeed)
                .WithRotationSpeed(idleSpeed)
                .WithIndex(2)
                .WithDirection(config.Direction)
                .WithDuration(config.AccelerateDuration)
                .WithEasing((t) => Cubic.EaseIn(t, 0, 1));
            
            var rotationState = new RotationState()
                .WithIndex(3)
                .WithDirection(config.Direction)
                .WithDuration(config.RotationDuration)
                .WithRotationSpeed(rotationSpeed);
 
            // The first stopping phase starts at the full rotation speed. Each of the stopping
            // states after it starts at the speed the previous one targets: rotation, then
            // stopping 1, 2 and 3, then anticipation.
            var stopping1State = new ChangeSpeedLinearRotationWithCalculationState()
                .WithTargetSpeed(stoppingSpeed1)
                .WithRotationSpeed(rotationSpeed)
                .WithIndex(5)
                .WithDirection(config.Direction)
                .WithDuration(config.DecelerateDuration)
                .WithEasing((t) => Linear.LinearOnUnitInterval(t));
            
            var stopping2State = new ChangeSpeedLinearRotationWithCalculationState()
                .WithTargetSpeed(stoppingSpeed2)
                .WithRotationSpeed(stoppingSpeed1)
                .WithIndex(6)
                .WithDirection(config.Direction)
                .WithDuration(config.Stopping1To2Duration)
                .WithEasing((t) => Linear.LinearOnUnitInterval(t));
            
            var stopping3State = new ChangeSpeedLinearRotationWithCalculationState()
                .WithTargetSpeed(stoppingSpeed3)
                .WithRotationSpeed(stoppingSpeed2)
                .WithIndex(7)
                .WithDirection(config.Direction)
                .WithDuration(config.Stopping2To3Duration)
                .WithEasing((t) => Linear.LinearOnUnitInterval(t));
            
            var anticipationState = new ChangeSpeedLinearRotationWithCalculationState()
                .WithTargetSpeed(anticipationSpeed)
                .WithRotationSpeed(stoppingSpeed3)
                .WithIndex(8)
                .WithDirection(config.Direction)
                .WithDuration(config.Stopping3ToAnticipationDuration)
                .WithEasing((t) => Linear.LinearOnUnitInterval(t));

            // Adds a MinAngle turn at anticipation speed. The same instance is also passed to
            // preAdjustState below.
            var adjustedAdditionalState = new AdditionalRotatingState()
                .WithRotationAngle(config.MinAngle)
                .WithIndex(9)
                .WithDirection(config.Direction)
                .WithRotationSpeed(anticipationSpeed);
            
            // Final settle at anticipation speed, slowing down over StopDuration across
            // StopDistance.
            var adjustState = new RelativeRotationAdjustState()
                .WithDecelerateDuration(config.StopDuration)
                .WithStopDistance(config.StopDistance)
                .WithIndex(10)
                .WithDirection(config.Direction)
                .WithRotationSpeed(anticipationSpeed);

            var calculatedAccelerateState = new CalculatedAccelerateState()
                .WithIndex(11)
                .WithDirection(config.Direction)
                .WithDuration(config.StopDuration)
                .WithRotationSpeed(anticipationSpeed)
                .WithEasing((t) => Linear.LinearOnUnitInterval(t));
            
            // Given the stopping, anticipation, additional and calculated states whose travel it
            // plans, plus a random end angle between MinAngle and MaxAngle. Its index 4 places it
            // between rotationState (3) and stopping1State (5), even though it is built last.
            var preAdjustState = new RotationPreAdjustStateWithRandomAnticipation(new List<IWheelStateAngleRotation>
                {
                    stopping1State as ChangeSpeedLinearRotationWithCalculationState,
                    stopping2State as ChangeSpeedLinearRotationWithCalculationState,
                    stopping3State as ChangeSpeedLinearRotationWithCalculationState, 
                    anticipationState as ChangeSpeedLinearRotationWithCalculationState,
                    adjustedAdditionalState as AdditionalRotatingState,
                    calculatedAccelerateState as CalculatedAccelerateState
                })
                .WithRandonEndRotationAngleRange(config.MinAngle, config.MaxAngle)
                .WithAdditionalRotationState(adjustedAdditionalState as AdditionalRotatingState)
                .WithRotationSpeed(rotationSpeed)
                .WithIndex(4)
                .WithDirection(config.Direction);
    
            // Exposes the idle state so that StopRotating can complete it.
            IdleState = idleState as InfinityRotationState;
            
            // The list order follows the indexes 0 to 11, with preAdjustState in slot 4.
            return new List<IWheelState>
            {
                preIdleAccelerateState,
                idleState,
                accelerateState,
                rotationState,
                preAdjustState,
                stopping1State,
                stopping2State, 
                stopping3State, 
                anticipationState,
                adjustedAdditionalState,
                adjustState,
                calculatedAccelerateState,
            };
        }
    }
}
