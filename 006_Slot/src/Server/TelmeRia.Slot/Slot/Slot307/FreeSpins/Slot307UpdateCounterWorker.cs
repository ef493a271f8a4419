/*
 * Worker that sets the immediate stop action and refreshes the shared free spins counter. It calls
 * SetStopAction on every run, so the immediately stop worker gets a fresh WaitForSlotStop. Then,
 * only in free spins outside super free spins mode, it updates the current count and awaits the
 * counter's animation state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307UpdateCounterWorker : IWorker
    {
        private readonly Slot286FreeSpinsCounterController _counterController;
        private readonly IImmediatelyStopProvider _immediatelyStopProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly ICondition _superFreeSpinsCondition;

        public Slot307UpdateCounterWorker(
            Slot286FreeSpinsCounterController counterController,
            IImmediatelyStopProvider immediatelyStopProvider,
            ISlotStateProvider slotStateProvider,
            IConditionProvider conditionProvider
        )
        {
            _counterController = counterController;
            _immediatelyStopProvider = immediatelyStopProvider;
            _slotStateProvider = slotStateProvider;
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the free spins check and regardless of its result.
            _immediatelyStopProvider.SetStopAction();
            // Skips the counter update while IsSuperFreeSpinsMode holds, even when the slot state
            // reports free spins.
            if (_slotStateProvider.IsFreespins && !_superFreeSpinsCondition.IsSatisfied())
            {
                _counterController.UpdateCurrentFreeSpins();
                await _counterController.SetAnimStateAsync(token);
            }
        }
    }
}
