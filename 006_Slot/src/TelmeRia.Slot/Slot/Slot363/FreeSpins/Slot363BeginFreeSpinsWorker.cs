/*
 * Starts free spins through the shared Slot363 free-spins controller, unless the
 * "IsModeExtraSpins" condition holds, in which case it finishes at once.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.FreeSpins
{
    public class Slot363BeginFreeSpinsWorker : IWorker
    {
        private readonly Slot363FreeSpinsController _freeSpinsController;
        private readonly ICondition _isReTrigger;

        public Slot363BeginFreeSpinsWorker(Slot363FreeSpinsController freeSpinsController, IConditionProvider conditionProvider)
        {
            _freeSpinsController = freeSpinsController;
            _isReTrigger = conditionProvider.GetCondition<ICondition>("IsModeExtraSpins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // While the condition holds, an already completed task is returned, so the
            // controller's begin steps do not run again.
            if (_isReTrigger.IsSatisfied())
                return Task.CompletedTask;
            return _freeSpinsController.BeginFreeSpinsAsync(token);
        }
    }
}
