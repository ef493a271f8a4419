/*
 * Worker that sets the respin counter panel to 0 through a manual update and finishes at once.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot137;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287ResetCounterWorker : IWorker {
        private readonly ISlot137RespinCounterPanel _counterPanel;

        public Slot287ResetCounterWorker(ISlot137RespinCounterPanel counterPanel) {
            _counterPanel = counterPanel;
        }

        public Task DoWorkAsync(CancellationToken token) {
            _counterPanel.ManualUpdate(0);
            return Task.CompletedTask;
        }
    }
}
