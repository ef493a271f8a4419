/*
 * Maps an absolute progress value onto puzzle checkpoints. The constructor keeps the checkpoints
 * whose winType is CollectAvgBetMultiplierPrize, in source order, and stores each segment's length
 * as the gap from the previous coordinate, with the first measured from zero. The other methods
 * find the passed and next checkpoint indexes, the progress within a segment, the segment size and
 * an opening prize of checkpoint value times bet value. Coordinates are taken to ascend. With no
 * matching checkpoint, Last() and _progressiveSizes[0] throw.
 */
using System.Linq;
using TelmeRia.Slot;
using Slots.Common.API.Model.Machine;


namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    public class PuzzleProgressCalculator
    {
        private readonly ProgressiveCheckpoint[] _checkpointsValues;
        private readonly int[] _progressiveSizes;
        
        public PuzzleProgressCalculator(ProgressiveState progressiveState)
        {
            _checkpointsValues = progressiveState.checkpoints
                .Where(IsProgressiveCheckpoint)
                .ToArray();
            
            _progressiveSizes = new int[_checkpointsValues.Length];
            for (var i = 0; i < _checkpointsValues.Length; i++)
            {
                // Example: coordinates 10, 25 and 45 give sizes 10, 15 and 20.
                _progressiveSizes[i] = (i == 0) ?
                        _checkpointsValues[i].coordinate :
                        _checkpointsValues[i].coordinate - _checkpointsValues[i-1].coordinate;
            }
        }

        /// <summary>
        /// Called from the constructor, so an override runs before the derived class's constructor
        /// body and cannot rely on its fields.
        /// </summary>
        protected virtual bool IsProgressiveCheckpoint(ProgressiveCheckpoint checkpoint)
        {
            return checkpoint.winType == PuzzleProgressConstants.CollectAvgBetMultiplierPrize;
        }

        public int GetCurrentProgressiveSize(int progress)
        {
            var checkpointIndex = GetPassedCheckpointIndex(progress);
            // A negative index, meaning progress before the first checkpoint, falls back to the
            // first segment's size.
            return checkpointIndex < 0 ? _progressiveSizes[0] : _progressiveSizes[checkpointIndex];
        }

        public int GetNextProgressiveSize(int progress)
        {
            var nextCheckpointIndex = GetNextCheckpointIndex(progress);
            // -1 means progress is at or past every checkpoint, which falls back to the first
            // segment's size.
            return nextCheckpointIndex < 0 ?
                _progressiveSizes[0] :
                _progressiveSizes[nextCheckpointIndex];
        }
        
        //Последний чекпоинт считается проигранным, через него проходят уже после завершения
        public int GetPassedCheckpointIndex(int currentProgress)
        {
            // Example with coordinates 10, 25 and 45: progress 50 gives 0, 45 gives 2, 30 gives 1
            // and 5 gives -1.
            if (currentProgress > _checkpointsValues.Last().coordinate)
            {
                return 0;
            }

            for (var currentCheckpointIndex = _checkpointsValues.Length - 1; currentCheckpointIndex >= 0; currentCheckpointIndex--)
            {
                if (currentProgress >= _checkpointsValues[currentCheckpointIndex].coordinate)
                {
                    return currentCheckpointIndex;
                }
            }
            
            return -1;
        }
        
        //Возвращает номер следующего непройденого чекпоинта. -1 если ничего не найдено
        public int GetNextCheckpointIndex(int currentProgress)
        {
            // The comparison is strict, so with coordinates 10, 25 and 45, progress 25 gives 2 and
            // progress 45 gives -1.
            for (var currentCheckpointIndex = 0; currentCheckpointIndex < _checkpointsValues.Length; currentCheckpointIndex++)
            {
                if (currentProgress < _checkpointsValues[currentCheckpointIndex].coordinate)
                {
                    return currentCheckpointIndex;
                }
            }
            return -1;       
        }
        
        public int GetRelativeProgress(int passedCheckpointIndex, int currentProgress)
        {
            if (passedCheckpointIndex < 0)
            {
                return currentProgress;
            }
            // Example: progress 30 with passed index 1 (coordinate 25) gives 5.
            return currentProgress - _checkpointsValues[passedCheckpointIndex].coordinate;
        }
        
        public int GetCheckpointSizeByIndex(int passedCheckpointIndex)
        {
            return passedCheckpointIndex < 0 ? 
                    _progressiveSizes[0] : 
                    _progressiveSizes[passedCheckpointIndex];
        }

        public int GetRelativeProgress(int currentProgress)
        {
            var passedCheckpointIndex = GetPassedCheckpointIndex(currentProgress);
            // Past the last coordinate the passed index is 0, so with coordinates 10, 25 and 45,
            // progress 50 gives 50-10=40.
            return GetRelativeProgress(passedCheckpointIndex, currentProgress);
        }

        public double GetPuzzleOpeningPrizeValue(int currentProgress, ProgressiveState progressiveState)
        {
            var passedCheckpointIndex = GetPassedCheckpointIndex(currentProgress);
            // Returns -1 before the first checkpoint. Otherwise it multiplies by the betValue of
            // the state passed in, not the state given to the constructor.
            return passedCheckpointIndex >= 0 ? 
                _checkpointsValues[passedCheckpointIndex].ValueAsDouble() * progressiveState.betValue : 
                -1;          
        }
    }
}
