/*
 * Worker for a free spins retrigger. When the previous spin response already had free spins, it
 * shows the retrigger popup. It then sets the footer's free spins counter from the current
 * response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot315.Popups;
using TelmeRia.Slot.Footer;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315ScatterWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;

        private readonly Slot315PopupManager _popupManager;

        private readonly ISpinStopFooter _footer;

        public Slot315ScatterWorker(
            Slot315PopupManager popupManager,
            IResponseProvider<SpinResponse> response,
            ISpinStopFooter footer)
        {
            _popupManager = popupManager;
            _response = response;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // ReSharper disable once PossibleNullReferenceException
            var previousFreeSpinsCount = _response.Previous?.FreeSpins.Count ?? 0;

            if (token.IsCancellationRequested || previousFreeSpinsCount == 0)
            {
                return; // There is no need to show this popup if there is no re-trigger
            }

            await _popupManager.ShowFreeSpinsReTriggerPopup(token);

            // To allow player press Spin button
            _footer.SetFreeSpinsCounter(
                _response.Current.FreeSpins.Count,
                0);
        }
    }
}
