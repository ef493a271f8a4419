/*
 * Posts stop_sound to the free-spin background node each time it runs, with no condition check.
 * Its place in the worker chain alone decides when the sound ends, and it completes synchronously.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276FreeSpinBgSoundStopWorker : IWorker
    {
        private readonly Slot276FreeSpinBgSoundProvider _freeSpinBgSoundProvider;
        
        public Slot276FreeSpinBgSoundStopWorker(Slot276FreeSpinBgSoundProvider freeSpinBgSoundProvider, 
            IConditionProvider conditionProvider)
        {
            _freeSpinBgSoundProvider = freeSpinBgSoundProvider;
        }

        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            _freeSpinBgSoundProvider.StopFSSoundBg();
            return Task.CompletedTask;
        }
    }
}
