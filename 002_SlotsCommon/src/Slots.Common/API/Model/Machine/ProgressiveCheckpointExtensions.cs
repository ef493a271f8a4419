using System;
using System.Globalization;
using System.Linq;

namespace Slots.Common.API.Model.Machine
{
    public static class ProgressiveCheckpointExtensions
    {
        /// <summary>The checkpoint's value (the server sends it as text) as a number.</summary>
        public static double ValueAsDouble(this ProgressiveCheckpoint checkpoint)
        {
            return double.Parse(checkpoint.value, CultureInfo.InvariantCulture);
        }
    }

    public static class ProgressiveStateExtensions
    {
        /// <summary>The total bet multiplier of the progressive: the value of its checkpoint of that win type (1 without one).</summary>
        public static double GetTotalBetMultiplier(this ProgressiveState state, string checkpointType = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
        {
            var checkpoint = state.checkpoints?.FirstOrDefault(c => c.winType == checkpointType);
            return checkpoint == null ? 1d : checkpoint.ValueAsDouble();
        }

        /// <summary>Whether the progressive has a checkpoint that matches.</summary>
        public static bool HasCheckpoint(this ProgressiveState state, Func<ProgressiveCheckpoint, bool> predicate)
        {
            return state.checkpoints?.Any(predicate) ?? false;
        }

        /// <summary>Whether the progressive is full on this response: its progress reached its size (its jackpot is won).</summary>
        public static bool IsFilled(this ProgressiveState state)
        {
            return state.currentProgress >= state.progressiveSize;
        }

        /// <summary>How much progress the progressive still lacks to be full.</summary>
        public static int RemainingProgress(this ProgressiveState state)
        {
            return state.progressiveSize - state.currentProgress;
        }
    }
}
