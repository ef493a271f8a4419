/*
 * Opens the re-spins start popup. ShowPopupAsync builds a Slot293StartReSpinDto from the current
 * spin response's ReSpinCount and the Slot275 data provider's new free-spin icon value. It then
 * passes the DTO and the token to the popup manager, which opens
 * Slot293ReSpinsStartPopupController and returns its task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Popups
{
    public class Slot293ReSpinsStartController : IReSpinsStartPopupController
    {
        private readonly IMachineOpenPopupManager _manager;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISlot275FreeSpinsPanelDataProvider _data;
        
        public Slot293ReSpinsStartController(
            IResponseProvider<SpinResponse> response,
            IMachineOpenPopupManager manager,
            ISlot275FreeSpinsPanelDataProvider data)
        {
            _response = response;
            _manager = manager;
            _data = data;
        }
        
        public Task ShowPopupAsync(CancellationToken token)
        {
            // Reads _response.Current when called, so the count comes from whichever response is
            // current at the moment the popup is requested.
            var dto = new Slot293StartReSpinDto(_response.Current.ReSpinCount,
                _data.GetNewFreeSpinIconValue());
            
            return _manager
                .OpenPopupAsync<Slot293ReSpinsStartPopupController,
                    Slot293StartReSpinDto, Monosyne.Unit>(dto, token);
        }
    }
}
