/*
 * Runs entry into, exit from and recovery of free spins as a fixed order of frame-pulse actions,
 * popups, panel and background changes, then publishes Started, Ended or Recovery. Every step
 * reads the current spin response, so it must already hold the free-spin data. Start plays the
 * scatter lines, resets the win, shows the start popup, enables the panel and switches the
 * background. End plays the free-spin animation, shows the end popup, sends the balance update,
 * then switches the panel and background back. Each awaited step is given the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275FreeSpinController : ISlot275FreeSpinController
    {
        /// <summary>
        /// Delay passed to GameTimer.Wait after entering or restoring free spins, before control
        /// returns to the caller.
        /// </summary>
        private const int SpinStartDelay = 1000;

        readonly ISlot275FreeSpinsPanelController _panelController;
        readonly IAnimatedBackgroundController _background;
        readonly IResponseProvider<SpinResponse> _response;
        readonly WinLineActionFactory _winLineFactory;
        readonly ISlot275PopupFacade _popupFacade;
        readonly ISlotActionProvider _animator;
        readonly IEventPublisher _publisher;
        readonly ISpinStopFooter _footer;
        readonly IFramePulse _pulse;

        public Slot275FreeSpinController(ISlot275FreeSpinsPanelController panelController, ISlot275PopupFacade popupFacade, 
            ISpinStopFooter footer, WinLineActionFactory winLineFactory, IAnimatedBackgroundController background, 
            IFramePulse pulse, IEventPublisher publisher, IResponseProvider<SpinResponse> response, ISlotActionProvider animator)
        {
            _panelController = panelController;
            _winLineFactory = winLineFactory;
            _popupFacade = popupFacade;
            _background = background;
            _publisher = publisher;
            _animator = animator;
            _response = response;
            _footer = footer;
            _pulse = pulse;
        }

        public async Task StartFreeSpinsAsync(CancellationToken token)
        {
            await _pulse.StartActionAsync(_winLineFactory.Create(WinLineActionType.Scatter), token);
            // Stops before the footer or response are touched if the scatter lines were cancelled;
            // later steps rely on WithCancellation instead.
            if (token.IsCancellationRequested)
                return;

            // The win reset is skipped when there is no footer or the footer is already disposed.
            if (_footer != null && !_footer.IsDisposed)
                _footer.ResetWin();
            _response.Current.WinAmount = 0;
            
            await _popupFacade.ShowStartPopupAsync().WithCancellation(token);
            // The panel is enabled before the background transition and takes its values from the
            // data provider's reading of this response.
            _panelController.SetEnabled(true);
            
            await _pulse.StartActionAsync(_background.GetEnableAction(), token);
            // Sent only after the background transition completes, carrying the free-spin count,
            // total, amount and mode id.
            _publisher.SendMessage(new Started(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins, _response.Current.FreeSpinsAmount, _response.Current.freeSpinModeId));

            await GameTimer.Wait(SpinStartDelay, token: token).WithCancellation(token);
        }

        public async Task EndFreeSpinsAsync(CancellationToken token)
        {
            // The animator's action runs to its end before the footer leaves scatter mode.
            await _pulse.StartActionAsync(_animator.GetAction(), token).WithCancellation(token);
            // Null-conditional: skipped when there is no footer.
            _footer?.SetScatterMode(false);

            await _popupFacade.ShowEndPopupAsync().WithCancellation(token);
            // The cast to long drops any fraction of the free-spin amount, for example 12.9
            // becomes 12.
            _publisher.SendMessage(new SlotEvents.UpdateUserBalance((long)_response.Current.FreeSpinsAmount));

            _panelController.SetEnabled(false);
            await _pulse.StartActionAsync(_background.GetDisableAction(), token);
            // Ended is published last, after the background has returned to its base look.
            _publisher.SendMessage<Ended>();
        }

        public async Task RestoreFreeSpinsAsync(CancellationToken token)
        {
            // Unlike Started, Recovery also carries the increasing multiplier. No start popup is
            // shown on this path.
            _publisher.SendMessage(new Recovery(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins, _response.Current.FreeSpinsAmount, 
                _response.Current.freeSpinModeId, _response.Current.IncreasingFreeSpinMultiplier));
            _panelController.SetEnabled(true);
            await _pulse.StartActionAsync(_background.GetEnableAction(), token);
            
            await GameTimer.Wait(SpinStartDelay, token: token).WithCancellation(token);
        }

        /// <summary>
        /// Re-enables the panel so it shows the new values, then returns the scatter-line task
        /// without awaiting it.
        /// </summary>
        public Task ShowNewFreeSpinsLineAsync(CancellationToken token)
        {
            _panelController.SetEnabled(true);
            return _pulse.StartActionAsync(_winLineFactory.Create(WinLineActionType.Scatter), token);
        }
    }
}
