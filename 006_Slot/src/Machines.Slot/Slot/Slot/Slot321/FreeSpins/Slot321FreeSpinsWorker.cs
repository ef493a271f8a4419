/*
 * Worker step that begins free spins when the IsFirstFreeSpins condition holds and retriggers them
 * otherwise. It returns the controller's task so the caller awaits whichever flow was chosen.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    internal class Slot321FreeSpinsWorker : IWorker
    {
        private readonly IFreeSpinsController _freeSpinsController;
        private readonly ICondition _isFirstFreeSpins;

        public Slot321FreeSpinsWorker(IFreeSpinsController freeSpinsController, IConditionProvider conditionProvider)
        {
            _freeSpinsController = freeSpinsController;
            _isFirstFreeSpins = conditionProvider.GetCondition<ICondition>("IsFirstFreeSpins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The condition is evaluated on each run, not at construction.
            return !_isFirstFreeSpins.IsSatisfied() 
                ? _freeSpinsController.RetriggerFreeSpinsAsync(token)
                : _freeSpinsController.BeginFreeSpinsAsync(token);
        }
    }
}
