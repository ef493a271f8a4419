/*
 * Restores the free-spin scene when a session resumes during free spins. It switches to the
 * free-spin background and re-enables average bet if the progression is full. It then rebuilds the
 * frames from the current dynamic icons and publishes a Recovery event. That event carries the
 * free-spin count, total, amount, mode id and increasing multiplier from the current response. If
 * the token is already cancelled on entry, all of this is skipped.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Config;
using TelmeRia.Slot.Slot.Slot308.Frames;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308FramesController _controller;
        private readonly IBackgroundController _background;
        private readonly Slot308ProgressionConfig _config;
        private readonly IEventPublisher _publisher;

        public Slot308FreeSpinsRecoveryWorker(
            IResponseProvider<SpinResponse> response,
            Slot308FramesController controller,
            IBackgroundController background,
            IEventPublisher publisher,
            Slot308ProgressionConfig config)
        {
            _controller = controller;
            _background = background;
            _publisher = publisher;
            _response = response;
            _config = config;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

           _background.ShowFreeSpinBackground();

           if (_response.Current.GetProgressValue(_config.ProgressId) == _config.ProgressMax)
           {
               _publisher.SendMessage<Bet.Slot308AverageBetEvents.Enabled>();
           }

           // A token created with false can never be cancelled. So once the entry check passes,
           // frame recovery runs to completion even if the worker's token is cancelled later, and
           // the Recovery event is sent after it.
           var blockingSafeToken = new CancellationToken(false);

            var dynamicIcons = _response.Current.GetDynamicIcons();
            await _controller.RecoveryFramesAsync(dynamicIcons, blockingSafeToken);
           
           _publisher.SendMessage(new Recovery(
               _response.Current.FreeSpins.Count,
               _response.Current.TotalFreeSpins,
               _response.Current.FreeSpinsAmount,
               _response.Current.freeSpinModeId,
               _response.Current.IncreasingFreeSpinMultiplier));
        }
    }
}
