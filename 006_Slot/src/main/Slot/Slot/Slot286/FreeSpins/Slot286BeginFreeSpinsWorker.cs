/*
 * Worker step that starts free spins through the controller. When the "IsModeExtraSpins" condition
 * holds it completes at once, so a retrigger keeps the current mode and counter.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286BeginFreeSpinsWorker : IWorker
    {
        private readonly Slot286FreeSpinsController _freeSpinsController;
        private readonly ICondition _isReTrigger;

        public Slot286BeginFreeSpinsWorker(
            Slot286FreeSpinsController freeSpinsController,
            IConditionProvider conditionProvider)
        {
            _freeSpinsController = freeSpinsController;
            _isReTrigger = conditionProvider.GetCondition<ICondition>("IsModeExtraSpins");
        }

        /// <summary>
        /// The condition is checked at run time on each call, not at construction.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            return _isReTrigger.IsSatisfied()
                ? Task.CompletedTask
                : _freeSpinsController.BeginFreeSpinsAsync(token);
        }
    }
}
