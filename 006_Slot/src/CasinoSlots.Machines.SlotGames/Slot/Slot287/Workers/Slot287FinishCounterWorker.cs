/*
 * Worker that runs the respin counter panel's completion action on the frame pulse.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot137;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287FinishCounterWorker : IWorker {
        private readonly ISlot137RespinCounterPanel _counterPanel;
        private readonly IFramePulse _pulse;

        public Slot287FinishCounterWorker(ISlot137RespinCounterPanel counterPanel,
            IFramePulse pulse) {
            _counterPanel = counterPanel;
            _pulse = pulse;
        }

        public Task DoWorkAsync(CancellationToken token) {
            // The returned task ends when the action finishes, and ends early if the token is
            // cancelled; the action is requested fresh on each run.
            return _pulse.StartActionAsync(_counterPanel.GetCompleteAction(), token)
                .WithCancellation(token);
        }
    }
}
