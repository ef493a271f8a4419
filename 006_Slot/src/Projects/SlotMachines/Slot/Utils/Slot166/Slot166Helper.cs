/*
 * Static helpers for Slot166 progressive data and progress bars: they find mini-game checkpoints
 * by the START_MINI_GAME winType, read the average bet from the first such checkpoint, and build
 * an interpolation that moves a progress bar smoothly.
 */
using System.Linq;
using global::Monosyne.Actions;
using global::Monosyne.Actions.Easing;
using global::Monosyne.Actions.Interval;
using global::Monosyne.Scene.V3.Widgets;
using global::Monosyne.Utils;
using Slots.Common.API.Model.Machine;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot166
{
    public static class Slot166Helper
    {
        public static bool IsMinigameProgressiveState(ProgressiveState progressiveState)
        {
            // A null checkpoints list gives false instead of throwing.
            return progressiveState.checkpoints?.Any(IsMinigameCheckpoint) == true;
        }

        public static bool IsMinigameCheckpoint(ProgressiveCheckpoint checkpoint)
        {
            return checkpoint.winType == "START_MINI_GAME";
        }

        public static double GetAverageBet(SpinResult result)
        {
            var checkpoint = result.progressiveStates
                .Where(item => item.checkpoints != null)
                .SelectMany(item => item.checkpoints).FirstOrDefault(IsMinigameCheckpoint);

            // Null checkpoint lists are skipped, and the result is 0 when no mini-game checkpoint
            // exists; progressiveStates itself must not be null.
            return checkpoint?.averageBet ?? 0;
        }

        public static InterpolateIntervalAction<float> SmoothUpdate(
            this ProgressBarNode bar,
            int min, int max,
            int from, int to,
            int duration = 1000)
        {
            // Maps both positions to fractions of the min to max range; for example, min 0, max
            // 10, from 2 and to 5 give 0.2 to 0.5. When min equals max, the float division gives
            // infinity or NaN instead of throwing.
            var normalizedFrom = (from - (float)min) / ((float)max - min);
            var normalizedTo = (to - (float)min) / ((float)max - min);

            var action = new InterpolateIntervalAction<float>().WithParameters(
                duration, normalizedFrom, normalizedTo, MathHelper.LinearInterpolation);
            action.ValueChange += x => bar.Numeric.SetValues(0, x, 1);

            return action;
        }
    }
}
