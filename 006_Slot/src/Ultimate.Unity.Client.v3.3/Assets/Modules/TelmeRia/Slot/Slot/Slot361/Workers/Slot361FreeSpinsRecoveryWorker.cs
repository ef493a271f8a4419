/*
 * Restores free-spins visuals when a free-spins session is resumed: free-spins background, footer
 * win from the current spin response, and the knight frame in free-spins mode. Unlike the begin
 * worker it resets no chests and adds no wait, and only the frame change is handed back to the
 * caller to await.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361FreeSpinsRecoveryWorker : IWorker
    {
        private readonly Slot361KnightFrameComponent _frameController;
        private readonly Slot361BackgroundController _backgroundController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot361FreeSpinsRecoveryWorker(
            Slot361KnightFrameComponent frameController,
            Slot361BackgroundController backgroundController,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _frameController = frameController;
            _backgroundController = backgroundController;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _backgroundController.ChangeBackground(true);
            // Reads Current.FreeSpinsAmount, so a spin response must already be present; the
            // message is not awaited before the frame change starts.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.FreeSpinsAmount));
            return _frameController.ChangeGameModeAsync(true, token).WithCancellation(token);
        }
    }
}
