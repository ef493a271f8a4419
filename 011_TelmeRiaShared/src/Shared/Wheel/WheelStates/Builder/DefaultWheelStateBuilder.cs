/*
 * Builds the default four-phase spin: a cubic ease-in acceleration, a constant-speed rotation, an
 * adjustment run that derives its own length, and a quadratic ease-out deceleration. All four
 * share one rotation speed and direction.
 */
using Monosyne.Utils.Tweeners;
using System.Collections.Generic;

namespace TelmeRia.Slot.Wheel.WheelStates.Builder
{
    public class DefaultWheelStateBuilder<TConfig> where TConfig : IWheelConfig
    {
        /// <summary>
        /// Phase indices must run 0 to 3 without gaps, because the controller advances by looking
        /// up the next index.
        /// </summary>
        const int AcceleratePhase = 0;
        const int RotationPhase = 1;
        const int AdjustPhase = 2;
        const int DeceleratePhase = 3;

        public virtual IReadOnlyList<IWheelState> Build(TConfig config)
        {
            var rps = new RotationSpeed(config.RotationsPerSecond);
            var accelerate = new AccelerateState()
                                   .WithIndex(AcceleratePhase)
                                   .WithDirection(config.Direction)
                                   .WithDuration(config.AccelerateDuration)
                                   .WithRotationSpeed(rps)
                                   .WithEasing(t => Cubic.EaseIn(t, 0, 1));

            var rotation = new RotationState()
                                .WithIndex(RotationPhase)
                                .WithDirection(config.Direction)
                                .WithDuration(config.RotationDuration)
                                .WithRotationSpeed(rps);

            // The adjust-specific setters come first, because WithIndex and the other base setters
            // return RotationStateBase, which does not expose them. This state gets no duration:
            // it derives one so that the later deceleration ends on the stop sector.
            var adjust = new RelativeRotationAdjustState()
                               .WithDecelerateDuration(config.DecelerateDuration)
                               .WithStopDistance(config.StopDistance)
                               .WithIndex(AdjustPhase)
                               .WithDirection(config.Direction)
                               .WithRotationSpeed(rps);

            // Deceleration reuses AccelerateState with an ease-out curve, so it covers the same
            // half-distance that the adjust state predicts for this duration.
            var decelerate = new AccelerateState()
                                   .WithIndex(DeceleratePhase)
                                   .WithDirection(config.Direction)
                                   .WithDuration(config.DecelerateDuration)
                                   .WithRotationSpeed(rps)
                                   .WithEasing(t => Quad.EaseOut(t, 0, 1));

            return new List<IWheelState>{accelerate, rotation, adjust, decelerate };
        }
    }
}
