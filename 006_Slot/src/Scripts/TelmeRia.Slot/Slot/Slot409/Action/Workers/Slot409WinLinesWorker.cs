/*
 * Plays icon animations through Slot409IconAnimationController only during free spins. In any
 * other state it returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Action.Animation;

namespace TelmeRia.Slot.Slot.Slot409.Action.Workers
{
    public class Slot409WinLinesWorker : IWorker
    {
        private readonly ICondition _isFreeSpinCondition;
        private readonly Slot409IconAnimationController _iconAnimationController;

        public Slot409WinLinesWorker(
            Slot409IconAnimationController iconAnimationController,
            IConditionProvider conditionProvider)
        {
            _iconAnimationController = iconAnimationController;
            // The condition is fetched once by name but checked on every DoWorkAsync, so the
            // free-spin test reflects the state when the worker runs.
            _isFreeSpinCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!_isFreeSpinCondition.IsSatisfied())
                return Task.CompletedTask;

            return _iconAnimationController.PlayIconsAnimationAsync(token);
        }
    }
}
