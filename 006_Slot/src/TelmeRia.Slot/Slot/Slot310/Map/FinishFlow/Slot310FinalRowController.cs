/*
 * Shows the finish popup and then resets the map. ShowPopupAndResetMapAsync opens the popup
 * through the popup manager. It waits until the popup reports that it opened, the popup task ends,
 * or the token is cancelled. The opened signal comes as a FinishPopupEvents.Opened message, which
 * this controller listens for from construction until Dispose. Handle then completes the shared
 * completion source. If the popup opened, the reset starts without waiting for the popup to close;
 * otherwise the popup task is awaited first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot310.Map.FinishFlow
{
    public class Slot310FinalRowController :
        IListener<FinishPopupEvents.Opened>,
        IDisposable
    {
        private readonly ISlot310TileMapResetController _mapResetController;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly Game _game;

        /// <summary>
        /// Assigned on each ShowPopupAndResetMapAsync call; Handle relies on that call having run
        /// before an Opened message arrives.
        /// </summary>
        private TaskCompletionSource _completionSource = null!;

        public Slot310FinalRowController(
            ISlot310TileMapResetController mapResetController,
            IMachineOpenPopupManager openPopupManager,
            IEventAggregator eventAggregator,
            Game game)
        {
            _mapResetController = mapResetController;
            _openPopupManager = openPopupManager;
            _eventAggregator = eventAggregator;
            _game = game;

            _eventAggregator.AddListener(this);
        }


        public async Task ShowPopupAndResetMapAsync(CancellationToken token)
        {
            // A fresh source for each call keeps an earlier call's completion from satisfying this
            // wait.
            _completionSource = new TaskCompletionSource();

            var popupTask = _openPopupManager.OpenPopupAsync<Slot310FinishPopupController, Unit, Unit>(
                Unit.Nothing,
                token,
                BlockingActionCommandType.ShowFinishPopup,
                true,
                BlockingActionSource.FreeSpin);

            using (var waitCts = CancellationTokenSource.CreateLinkedTokenSource(token))
            {
                // The infinite delay, tied to the linked token, lets WhenAny finish on
                // cancellation. Cancelling afterwards ends that delay so it does not linger once
                // another task has won.
                await Task.WhenAny(_completionSource.Task, popupTask, Task.Delay(Timeout.Infinite, waitCts.Token));
                waitCts.Cancel();
            }

            // WhenAny does not throw, so this is where cancellation surfaces as an exception.
            token.ThrowIfCancellationRequested();

            // When the popup has opened, the reset runs while the popup may still be showing;
            // otherwise awaiting popupTask passes on its exception, if it has one, before any
            // reset.
            if (!_completionSource.Task.IsCompleted)
                await popupTask;

            await _mapResetController.ResetFlowAsync(token);
        }

        public async void Handle(FinishPopupEvents.Opened message)
        {
            // The result is set one frame after the Opened message, not at once.
            await _game.NextFrameActionPass;
            _completionSource.SetResult();
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
