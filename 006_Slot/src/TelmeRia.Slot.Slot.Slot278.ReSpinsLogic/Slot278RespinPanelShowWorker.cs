/*
 * Shows the re-spins panel with the current response's counts already written in.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The respins panel shown with the respins left and the total re-spins.</summary>
    public class Slot278RespinPanelShowWorker : IWorker
    {
        private readonly Slot278RespinPanelController _panel;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278RespinPanelShowWorker(Slot278RespinPanelController panel, IResponseProvider<SpinResponse> response)
        {
            _panel = panel;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Both counts are set before Show, so the panel appears holding this response's
            // numbers, and the total goes in without an animated count.
            _panel.UpdateCounter(_response.Current.ReSpinCount);
            _panel.UpdateWithoutAnimation(_response.Current.TotalReSpins);
            _panel.Show();
            // Nothing here is awaited, so a completed task is returned.
            return Task.CompletedTask;
        }
    }
}
