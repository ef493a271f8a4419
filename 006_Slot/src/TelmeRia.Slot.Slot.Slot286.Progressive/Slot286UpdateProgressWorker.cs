/*
 * A worker that asks the progress controller to update progress, except while the IsModeExtraSpins
 * condition holds, when it does nothing. It always completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286UpdateProgressWorker : IWorker
    {
        private readonly ICondition _isRetrigger;
        private readonly IProgressController _progressController;

        public Slot286UpdateProgressWorker(IProgressController progressController,
            IConditionProvider conditionProvider)
        {
            _progressController = progressController;
            // The IsModeExtraSpins condition is kept as the retrigger check.
            _isRetrigger = conditionProvider.GetCondition<ICondition>("IsModeExtraSpins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!_isRetrigger.IsSatisfied()) _progressController.UpdateProgress();
            return Task.CompletedTask;
        }
    }
}
