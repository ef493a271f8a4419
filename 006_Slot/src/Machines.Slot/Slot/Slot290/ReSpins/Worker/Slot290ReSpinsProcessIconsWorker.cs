/*
 * A worker step that hands off to the sticky icons controller to stick icons, returning its task
 * so the pipeline waits for sticking to finish and can cancel it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290ReSpinsProcessIconsWorker : IWorker
    {
        private readonly Slot290StickyIconsController _iconsController;

        public Slot290ReSpinsProcessIconsWorker(Slot290StickyIconsController iconsController)
        {
            _iconsController = iconsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _iconsController.StickIconsAsync(token);
        }
    }
}
