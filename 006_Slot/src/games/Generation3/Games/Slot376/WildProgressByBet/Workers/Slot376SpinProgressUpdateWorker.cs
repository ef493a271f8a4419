/*
 * Runs the spin progress controller's wild trigger and then its progress reset, one after the
 * other. The reset starts only after the trigger completes and is skipped if the trigger throws or
 * is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet.Workers
{
    public class Slot376SpinProgressUpdateWorker: IWorker
    {
        private readonly ISlot376SpinProgressController _spinProgressController;

        public Slot376SpinProgressUpdateWorker(ISlot376SpinProgressController spinProgressController)
        {
            _spinProgressController = spinProgressController;
        }
    
        public async Task DoWorkAsync(CancellationToken token)
        {
            await _spinProgressController.TriggerWildsAsync(token);
            await _spinProgressController.ResetProgressAsync(token);
        }
    }
}
