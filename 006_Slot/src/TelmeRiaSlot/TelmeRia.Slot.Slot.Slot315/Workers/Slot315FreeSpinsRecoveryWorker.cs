/*
 * Restores the free-spins presentation for a resumed round. It shows the multiplier panel and
 * free-spin background, then publishes a Recovery message built from the current response.
 * Everything runs synchronously: the worker returns an already completed task and never checks the
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot315.Panels;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315FreeSpinsRecoveryWorker : IWorker
    {
        private readonly Slot315MultiplierPanelController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IBackgroundController _background;
        private readonly IEventPublisher _publisher;

        public Slot315FreeSpinsRecoveryWorker(IResponseProvider<SpinResponse> response, IEventPublisher publisher,
                                              Slot315MultiplierPanelController controller,
                                              IBackgroundController background)
        {
            _response = response;
            _publisher = publisher;
            _controller = controller;
            _background = background;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The panel and background switch before the message is sent. The start worker does
            // the same switch after its Started message.
            _controller.Show();
            _background.ShowFreeSpinBackground();
            // Arguments are the count of FreeSpins entries, the total, the accumulated amount, the
            // mode id and the increasing multiplier. Started carries no multiplier.
            _publisher.SendMessage(new Recovery(
                                       _response.Current.FreeSpins.Count, 
                                       _response.Current.TotalFreeSpins, 
                                       _response.Current.FreeSpinsAmount,
                                       _response.Current.freeSpinModeId, 
                                       _response.Current.IncreasingFreeSpinMultiplier));
            return Task.CompletedTask;
        }
    }
}
