/*
 * Turns raw progress into checkpoint segments. The constructor keeps only
 * collect-average-bet-multiplier checkpoints and stores each segment's length. The lookups find
 * the last checkpoint passed, the next one ahead, a segment length, and the progress within the
 * segment. The scans assume coordinates in ascending order.
 */
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot152
{
    public class Slot152ProgressCalculator
    {
        private readonly ProgressiveCheckpoint[] _checkpointsValues;
        private readonly int[] _progressiveSizes;

        public Slot152ProgressCalculator(ProgressiveState progressiveState)
        {
            _checkpointsValues = progressiveState.checkpoints.Where(IsProgressiveCheckpoint).ToArray();
            _progressiveSizes = new int[_checkpointsValues.Length];

            for (int i = 0; i < _checkpointsValues.Length; i++)
            {
                // Example: coordinates 10, 25 and 45 give sizes 10, 15 and 20.
                _progressiveSizes[i] = i == 0
                    ? _checkpointsValues[i].coordinate
                    : _checkpointsValues[i].coordinate - _checkpointsValues[i - 1].coordinate;
            }
        }

        protected virtual bool IsProgressiveCheckpoint(ProgressiveCheckpoint checkpoint)
        {
            return checkpoint.winType == Slot152ProgressConstants.CollectAvgBetMultiplierPrize;
        }

        public int GetCurrentProgressiveSize(int progress)
        {
            var checkPointIndex = GetPassedCheckpointIndex(progress);
            // With those checkpoints, progress 30 passes index 1 and returns 15. Below 10 nothing
            // is passed, so size 0 is used. With no matching checkpoints the array is empty and
            // index 0 throws.
            return checkPointIndex != null ? _progressiveSizes[(int) checkPointIndex] : _progressiveSizes[0];
        }

        public int GetNextProgressiveSize(int progress)
        {
            var checkPointIndex = GetNextCheckpointIndex(progress);
            // Progress 30 gives next index 2, which is size 20. At or beyond the last coordinate
            // the first size is returned.
            return checkPointIndex != null ? _progressiveSizes[(int) checkPointIndex] : _progressiveSizes[0];
        }

        public int? GetPassedCheckpointIndex(int currentProgress)
        {
            // Returns the highest checkpoint with a coordinate at or below the progress, or null
            // if there is none.
            for (var i = _checkpointsValues.Length - 1; i >= 0; i--)
            {
                if (currentProgress >= _checkpointsValues[i].coordinate)
                {
                    return i;
                }
            }

            return null;
        }

        public int? GetNextCheckpointIndex(int currentProgress)
        {
            for (var i = 0; i < _checkpointsValues.Length; i++)
            {
                if (currentProgress < _checkpointsValues[i].coordinate)
                {
                    return i;
                }
            }

            return null;
        }

        /// <summary>
        /// Example: progress 30 past coordinate 25 gives 5; with no checkpoint passed, the raw
        /// value is returned.
        /// </summary>
        public int GetRelativeProgress(int? passedCheckpointIndex, int currentProgress)
        {
            return passedCheckpointIndex == null
                ? currentProgress
                : currentProgress - _checkpointsValues[(int) passedCheckpointIndex].coordinate;
        }

        public int GetRelativeProgress(int currentProgress)
        {
            var checkPointIndex = GetPassedCheckpointIndex(currentProgress);
            return GetRelativeProgress(checkPointIndex, currentProgress);
        }
    }
}
