/*
 * Resets the free-spins counter when the "AnyScattersOnFs" condition is satisfied and otherwise
 * does nothing. It returns either the reset task or an already completed one.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383FreeSpinsCounterProcessor
    {
        public Slot383FreeSpinsCounterProcessor(
            Slot383FreeSpinsCounterController freeSpinsCounterController,
            IConditionProvider conditionProvider)
        {
            _anyScatters = conditionProvider.GetCondition<ICondition>("AnyScattersOnFs");
            _freeSpinsCounterController = freeSpinsCounterController;
        }

        public Task UpdateCounterAsync(System.Threading.CancellationToken token)
        {
            // The condition is checked at each call, not once at construction, and callers can
            // await either branch in the same way.
            return _anyScatters.IsSatisfied() 
                ? _freeSpinsCounterController.ResetAsync(token) 
                : Task.CompletedTask;
        }

        private readonly Slot383FreeSpinsCounterController _freeSpinsCounterController;
        private readonly ICondition _anyScatters;
    }
}
