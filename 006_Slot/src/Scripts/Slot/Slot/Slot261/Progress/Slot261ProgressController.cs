/*
 * Keeps the current and global progress panels in step with data from two providers. Each provider
 * is asked for data given the last value shown, or 0 before any, and the result becomes the stored
 * state. UpdateProgress sets both panels at once. UpdateProgressAsync animates the current
 * progress first. When that progress is new, the current bar fills to its old size, the global
 * progress moves on, and the bar restarts from 0.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// Keeps the current and the global progress panels in step with the spin response: when the current progress
    /// fills, it starts anew and the global one moves on.
    /// </summary>
    public class Slot261ProgressController
    {
        private readonly Slot261CurrentProgressController _currentProgressController;
        private readonly Slot261GlobalProgressController _globalProgressController;
        private readonly Slot261ProgressDataProvider _currentProgressDataProvider;
        private readonly Slot261ProgressDataProvider _globalProgressDataProvider;

        /// <summary>
        /// These stay null until the first update; GetProgressValue turns null into 0.
        /// </summary>
        private Slot261ProgressData _currentProgress;
        private Slot261ProgressData _globalProgress;

        public Slot261ProgressController(
            Slot261CurrentProgressController currentProgressController,
            Slot261GlobalProgressController globalProgressController,
            Slot261ProgressDataProvider currentProgressDataProvider,
            Slot261ProgressDataProvider globalProgressDataProvider)
        {
            _currentProgressController = currentProgressController;
            _globalProgressController = globalProgressController;
            _currentProgressDataProvider = currentProgressDataProvider;
            _globalProgressDataProvider = globalProgressDataProvider;
        }

        public void UpdateProgress()
        {
            // The current progress is set before the global one; each result replaces the stored
            // data used in the next call.
            _currentProgress = UpdateProgressInternal(_currentProgressController, _currentProgressDataProvider.GetData(GetProgressValue(_currentProgress)));
            _globalProgress = UpdateProgressInternal(_globalProgressController, _globalProgressDataProvider.GetData(GetProgressValue(_globalProgress)));
        }

        public async Task UpdateProgressAsync(CancellationToken token)
        {
            var newProgress = _currentProgressDataProvider.GetData(GetProgressValue(_currentProgress));

            // The callback lets the global progress move between the current bar filling up and
            // restarting.
            _currentProgress = await UpdateProgressAsyncInternal(_currentProgressController, _currentProgress, newProgress,
                () => UpdateGlobalProgressAsync(token), token);

            // The global progress is checked again after the current one. If its data is unchanged
            // by now, the Equals check in UpdateProgressAsyncInternal returns at once.
            await UpdateGlobalProgressAsync(token);
        }

        public void SetEnabled(bool isEnabled)
        {
            _currentProgressController.SetEnabled(isEnabled);
            _globalProgressController.SetEnabled(isEnabled);
        }

        private async Task UpdateGlobalProgressAsync(CancellationToken token)
        {
            var newProgress = _globalProgressDataProvider.GetData(GetProgressValue(_globalProgress));

            _globalProgress = await UpdateProgressAsyncInternal(_globalProgressController, _globalProgress, newProgress,
                () => Task.CompletedTask, token);
        }

        private Slot261ProgressData UpdateProgressInternal(ISlot261ProgressController controller, Slot261ProgressData newProgress)
        {
            controller.SetProgress(newProgress.Value, newProgress.Size);

            return newProgress;
        }

        private async Task<Slot261ProgressData> UpdateProgressAsyncInternal(
            ISlot261ProgressController controller,
            Slot261ProgressData currentProgress,
            Slot261ProgressData newProgress,
            Func<Task> completeCallBack,
            CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Equal data means nothing to animate, so the panel is left as it is.
            if (newProgress.Equals(currentProgress))
            {
                return newProgress;
            }

            int progressSize = newProgress.Size;

            // Example: shown 8/10, new data value 2 with IsNew and NextStepSize 12 leads to a fill
            // to 10/10, the callback, a jump to 0/12, then an animation to 2/12. With no earlier
            // data it just animates to value/Size.
            if (newProgress.IsNew && currentProgress != null)
            {
                progressSize = newProgress.NextStepSize;
                await controller.SetProgressAsync(currentProgress.Size, currentProgress.Size, token);
                await completeCallBack();
                controller.SetProgress(0, progressSize);
            }

            await controller.SetProgressAsync(newProgress.Value, progressSize, token);

            return newProgress;
        }

        private int GetProgressValue(Slot261ProgressData data) => data?.Value ?? 0;
    }
}
