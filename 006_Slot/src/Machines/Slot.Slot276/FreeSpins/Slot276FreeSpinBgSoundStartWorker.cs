/*
 * Starts the free-spin background sound when IsFreeSpinsStartOrFreeSpins holds, and otherwise does
 * nothing. In both cases it returns an already completed task.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276FreeSpinBgSoundStartWorker : IWorker
    {
        private readonly Slot276FreeSpinBgSoundProvider _freeSpinBgSoundProvider;
        private readonly ICondition _isFreeSpins;
        
        public Slot276FreeSpinBgSoundStartWorker(Slot276FreeSpinBgSoundProvider freeSpinBgSoundProvider, 
            IConditionProvider conditionProvider)
        {
            _freeSpinBgSoundProvider = freeSpinBgSoundProvider;
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartOrFreeSpins");;
        }

        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            // The condition includes the start round, so the sound begins as soon as free spins
            // are triggered. The sound event is posted again on every later free spin that runs
            // this worker.
            if (_isFreeSpins.IsSatisfied())
            {
                _freeSpinBgSoundProvider.PlayFSSoundBg();
            }
            
            return Task.CompletedTask;
        }
    }
}
