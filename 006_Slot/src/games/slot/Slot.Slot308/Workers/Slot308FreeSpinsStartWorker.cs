/*
 * Starts free spins. It resets the total win, then animates the progress indicator to the
 * response's progress. When that progress is at its maximum, it also plays the indicator
 * animation, enables average bet and shows the wheel for the mode id. Every step is awaited, so
 * the start popup appears only after the wheel has finished. After the popup, a full progression
 * with a mode id above 1 upgrades all frames. Then the free-spin background is shown and Started
 * is published with the counters, amount and mode.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot308.Frames;
using TelmeRia.Slot.Slot.Slot308.Popups;
using TelmeRia.Slot.Slot.Slot308.Progress;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot308.Config;
using TelmeRia.Slot.Slot.Slot308.Bet;
using TelmeRia.Core.EventArgs.FreeSpins;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308FreeSpinsStartWorker : IWorker
    {
        private readonly Slot308ProgressIndicatorController _indicator;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IBackgroundController _background;
        private readonly Slot308PopupManager _popupManager;
        private readonly Slot308TotalWinUpdater _totalWin;
        private readonly Slot308ProgressionConfig _config;
        private readonly Slot308FramesController _frames;
        private readonly Slot308WheelController _wheel;
        private readonly IEventPublisher _publisher;

        public Slot308FreeSpinsStartWorker(
            Slot308PopupManager popupManager,
            IResponseProvider<SpinResponse> response,
            IBackgroundController background,
            IEventPublisher publisher,
            Slot308TotalWinUpdater totalWin,
            Slot308ProgressIndicatorController indicator,
            Slot308WheelController wheel,
            Slot308FramesController frames,
            Slot308ProgressionConfig config)
        {
            _popupManager = popupManager;
            _background = background;
            _publisher = publisher;
            _indicator = indicator;
            _totalWin = totalWin;
            _response = response;
            _frames = frames;
            _config = config;
            _wheel = wheel;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            // Total win is cleared before anything else is shown, so the free-spin total counts up
            // from 0.
            _totalWin.Set(0);
            var progress = _response.Current.GetProgressValue(_config.ProgressId);
            await _indicator.SetValueAsync(progress, token);

            if (progress == _config.ProgressMax)
            {
                await _indicator.ShowAnimationAsync(token);
                _publisher.SendMessage<Slot308AverageBetEvents.Enabled>();
                await _wheel.ShowAsync(_response.Current.freeSpinModeId, token);
            }

            await _popupManager.ShowStartFreeSpinsPopup(token);

            if (progress == _config.ProgressMax && _response.Current.freeSpinModeId > 1)
            {
                // Frames start one tier below the mode id. For example, mode 3 sets every dynamic
                // icon id to 2 and mode 2 sets them to 1. Modes 0 and 1 skip this block and keep
                // the ids from the response.
                var startId = _response.Current.freeSpinModeId - 1;

                var dynamicIcons = _response.Current.GetDynamicIcons();
                dynamicIcons.ForEach(x => x.id = startId);
                await _frames.UpdateFramesAsync(dynamicIcons, token);
            }

            _background.ShowFreeSpinBackground();
            _publisher.SendMessage(new Started(
                _response.Current.FreeSpins.Count,
                _response.Current.TotalFreeSpins,
                _response.Current.FreeSpinsAmount,
                _response.Current.freeSpinModeId));
        }
    }
}
