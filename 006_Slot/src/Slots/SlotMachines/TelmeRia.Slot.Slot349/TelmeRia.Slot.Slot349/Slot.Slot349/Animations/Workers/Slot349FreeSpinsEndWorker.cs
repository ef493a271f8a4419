/*
 * At the end of free spins, flashes the scatter pots through the scats controller; on any other
 * spin DoWorkAsync completes at once without touching the controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349FreeSpinsEndWorker : IWorker
    {
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly ICondition _freeSpinEnd;

        public Slot349FreeSpinsEndWorker(Slot349FreeSpinScatsController scatsController, IConditionProvider conditionProvider)
        {
            _scatsController = scatsController;
            // The "IsFreeSpinsEnd" condition is fetched once here and queried on every call to
            // DoWorkAsync.
            _freeSpinEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!_freeSpinEnd.IsSatisfied())
            {
                return Task.CompletedTask;
            }

            return _scatsController.FlashPotsAsync(token);
        }
    }
}
