/*
 * Builds a Slot278GlobalProgressData from the current spin response and compares it with the
 * previous response for the configured progress id. Overall progress is split into fixed-size
 * levels of _levelProgressSize. This gives the level index and the position within that level.
 * Each part gets its own IsNew flag.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;

namespace TelmeRia.Slot.Slot.Slot278.Progress
{
    public class Slot278ProgressDataProvider : IProgressDataProvider<Slot278GlobalProgressData>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly int _levelProgressSize;
        private readonly int _progressId;

        public Slot278ProgressDataProvider(IResponseProvider<SpinResponse> responseProvider,
            int levelProgressSize, int progressId)
        {
            _responseProvider = responseProvider;
            _levelProgressSize = levelProgressSize;
            _progressId = progressId;
        }
        
        public Slot278GlobalProgressData GetData()
        {
            Slots.Common.API.Model.Machine.ProgressiveState progressiveState =
                _responseProvider.Current.GetProgressiveState(_progressId);
            // With no previous response, the previous value is taken as 0.
            int prevProgressValue = _responseProvider.Previous?.TryGetProgressValue(_progressId, 0) ?? 0;
            // Integer division, so _levelProgressSize must not be zero. Example with size 10 and
            // progress 23: level 2, in-level progress 3.
            int currentLevel = progressiveState.currentProgress / _levelProgressSize;
            (int prevLevelProgress, int _) = GetLevelProgress(prevProgressValue);
            (int newLevelProgress, int size) = GetLevelProgress(progressiveState.currentProgress);
            Slot278ProgressData globalProgress = new Slot278ProgressData(progressiveState.currentProgress,
                progressiveState.progressiveSize, progressiveState.currentProgress < prevProgressValue);

            // In-level IsNew marks a move into a new level. Going from 18 to 23 with size 10 gives
            // 8 then 3, and 3 < 8 is true. A jump of exactly one level, 18 to 28, gives 8 and 8
            // and is not flagged.
            Slot278ProgressData progress = new Slot278ProgressData(newLevelProgress, size,
                newLevelProgress < prevLevelProgress);
            
            Slot278GlobalProgressData data = new Slot278GlobalProgressData(globalProgress.Value, globalProgress.Size,
                globalProgress.IsNew, currentLevel, progress);
            return data;
        }

        private (int, int) GetLevelProgress(int globalProgress)
        {
            // Returns the remainder and the fixed level size. The size is the same for every
            // level.
            return (globalProgress % _levelProgressSize, _levelProgressSize);
        }
    }
}
