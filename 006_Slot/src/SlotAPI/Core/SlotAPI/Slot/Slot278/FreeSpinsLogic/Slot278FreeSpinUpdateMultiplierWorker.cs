/*
 * Refreshes the wild multiplier display by handing the call straight to the injected multiplier
 * controller, so whichever controller is bound, one reel's or a composite, decides how the update
 * runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic
{
    public class Slot278FreeSpinUpdateMultiplierWorker : IWorker
    {
        private readonly ISlot278FreeSpinsWildMultiplierController _multiplierController;

        public Slot278FreeSpinUpdateMultiplierWorker(ISlot278FreeSpinsWildMultiplierController multiplierController)
        {
            _multiplierController = multiplierController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _multiplierController.UpdateMultiplierAsync(token);
        }
    }
}
