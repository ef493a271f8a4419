/*
 * Worker that refreshes the free-spins counter each time it runs. It always sets the
 * immediate-stop action first. It then returns at once when no mode applies or free spins are
 * ending. Otherwise it updates the current free-spins count and awaits the counter's animation
 * state. All four conditions are looked up fresh on each read.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using Monosyne;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    public class Slot309UpdateCounterWorker : IWorker
    {
        private readonly Slot286FreeSpinsCounterController _counterController;

        private readonly IConditionProvider _conditionProvider;

        private readonly IImmediatelyStopProvider _immediatelyStopProvider;

        private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();

        private bool IsInFreeSpins => _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();

        private bool IsInScatter => _conditionProvider.GetCondition<ICondition>("IsScatter").IsSatisfied();

        private bool IsInFreeSpinsEnd => _conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").IsSatisfied();

        public Slot309UpdateCounterWorker(
            Slot286FreeSpinsCounterController counterController,
            IConditionProvider conditionProvider,
            IImmediatelyStopProvider immediatelyStopProvider)
        {
            _counterController = counterController;
            _conditionProvider = conditionProvider;
            _immediatelyStopProvider = immediatelyStopProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the mode checks, so the stop action is set even when the counter is left
            // alone.
            _immediatelyStopProvider.SetStopAction();

            // && binds tighter than ||, so this returns early when none of super mode, scatter or
            // free spins holds, or whenever free-spins end holds. For example, free spins true and
            // end false proceeds, while end true always returns.
            if (!IsInSuperFreeSpinsMode && !IsInScatter && !IsInFreeSpins || IsInFreeSpinsEnd)
            {
                return Task.CompletedTask;
            }

            // The count is updated before the animation state, so the animation shows the new
            // value.
            _counterController.UpdateCurrentFreeSpins();

            return _counterController.SetAnimStateAsync(token);
        }
    }
}
