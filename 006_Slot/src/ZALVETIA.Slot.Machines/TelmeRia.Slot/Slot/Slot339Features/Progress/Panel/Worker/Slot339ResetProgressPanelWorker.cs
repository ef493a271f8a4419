/*
 * Clears every progress item and then refreshes the indicator to match.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Worker
{
    public class Slot339ResetProgressPanelWorker : IWorker
    {
        private readonly Slot339ProgressBarController _progressBarController;

        public Slot339ResetProgressPanelWorker(Slot339ProgressBarController progressBarController)
        {
            _progressBarController = progressBarController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _progressBarController.ResetProgressItems();
            // Because all items were just deactivated, the all-active check fails and only the
            // first indicator state is posted.
            _progressBarController.UpdateIndicatorState();

            return Task.CompletedTask;
        }
    }
}
