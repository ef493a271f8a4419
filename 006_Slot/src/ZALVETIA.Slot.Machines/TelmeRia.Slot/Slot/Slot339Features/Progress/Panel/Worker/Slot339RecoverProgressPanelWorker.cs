/*
 * Restores the progress panel from the current spin response without animation. It reads the
 * progress data, lights that many items at once, shows the panel in its enabled state, and then
 * lets the controller choose the indicator state from the items.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Worker
{
    public class Slot339RecoverProgressPanelWorker : IWorker
    {
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;

        public Slot339RecoverProgressPanelWorker(
            Slot339ProgressBarController progressBarController,
            ISlot339ProgressPanelDataProvider dataProvider)
        {
            _progressBarController = progressBarController;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var progressPanelData = _dataProvider.GetData();

            _progressBarController.SetProgress(progressPanelData.CurrentProgress);
            _progressBarController.ShowProgressPanel();
            // Items must be set before this call, since the idle state is chosen only when all
            // items are already active.
            _progressBarController.UpdateIndicatorState();

            return Task.CompletedTask;
        }
    }
}
