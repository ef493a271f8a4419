/*
 * Shows the retrigger popup when scatters land during free spins, then updates the footer's
 * free-spin counter with the current count and total. It returns immediately if the token is
 * cancelled or the previous response had no free spins. The footer is updated only after the popup
 * closes.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.ReTrigger;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308ScatterWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISpinStopFooter _footer;

        public Slot308ScatterWorker(
            IMachineOpenPopupManager popupManager,
            IResponseProvider<SpinResponse> response,
            ISpinStopFooter footer)
        {
            _popupManager = popupManager;
            _response = response;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (token.IsCancellationRequested || _response.Previous.FreeSpins.Count == 0)
            {
                return;
            }

            // The current free-spin count is passed twice, as the first and third arguments, along
            // with the total free spins and the mode id.
            var dto = new StartFreeSpinsPopupDto(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins,
                _response.Current.FreeSpins.Count, _response.Current.freeSpinModeId);
            await _popupManager.OpenPopupAsync<MultipleStatesFreeSpinsReTriggerPopupController,
                StartFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.MachineShowSpecialIconPopup);
            _footer.SetFreeSpinsCounter(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins);
        }
    }
}
