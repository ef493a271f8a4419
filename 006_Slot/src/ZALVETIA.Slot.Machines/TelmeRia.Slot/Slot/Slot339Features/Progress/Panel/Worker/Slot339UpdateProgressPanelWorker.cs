/*
 * Advances the progress panel after a spin using the current spin response's progress, awaiting
 * the step animation before refreshing the indicator.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Worker
{
    public class Slot339UpdateProgressPanelWorker : IWorker
    {
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;

        public Slot339UpdateProgressPanelWorker(
            ISlot339ProgressPanelDataProvider dataProvider,
            Slot339ProgressBarController progressBarController)
        {
            _dataProvider = dataProvider;
            _progressBarController = progressBarController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var progressPanelData = _dataProvider.GetData();

            await _progressBarController.UpdateProgressAsync(progressPanelData.CurrentProgress, token);
            // This runs only after the animation completes, so an item activated at the end of the
            // animation counts toward the all-active check; if the animation is cancelled or
            // throws, the refresh is skipped.
            _progressBarController.UpdateIndicatorState();
        }
    }
}
