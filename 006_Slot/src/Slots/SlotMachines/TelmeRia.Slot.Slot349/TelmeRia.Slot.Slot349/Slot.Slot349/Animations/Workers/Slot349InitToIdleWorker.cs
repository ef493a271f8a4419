/*
 * Pushes the current progress data into the progress controller every time the worker runs, with
 * no condition.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349InitToIdleWorker : IWorker
    {
        private readonly Slot349ProgressController _progressController;
        private readonly ISlot349ProgressDataProvider _dataProvider;

        public Slot349InitToIdleWorker(
            Slot349ProgressController progressController,
            ISlot349ProgressDataProvider dataProvider)
        {
            _progressController = progressController;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // GetData is called on each run, so the controller always receives the data as it
            // stands at that moment, and the caller awaits the controller's own task.
            return _progressController.UpdateProgressAsync(_dataProvider.GetData(), token);
        }
    }
}
