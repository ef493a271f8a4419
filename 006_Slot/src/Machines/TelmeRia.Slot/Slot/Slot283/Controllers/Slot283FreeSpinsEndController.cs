/*
 * Shows the Slot283 end-of-free-spins popup and then announces that the flow is over.
 * ShowPopupAsync builds the popup data from the current spin response and waits for the popup,
 * opened through the machine popup manager, to finish. Only then does it send PopupIsClosed
 * followed by Ended on the event aggregator.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot283.Controllers;

public class Slot283FreeSpinsEndController : IFreeSpinEndPopupController
{
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly IEventAggregator         _eventAggregator;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot283FreeSpinsEndController(IMachineOpenPopupManager machineOpenPopupManager,
                                         IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
    {
        _machineOpenPopupManager = machineOpenPopupManager;
        _eventAggregator         = eventAggregator;
        _responseProvider        = responseProvider;
    }

    public async Task ShowPopupAsync(CancellationToken token)
    {
        var response = _responseProvider.Current;
        
        // The first two arguments come from the response's FreeSpinsAmount and TotalFreeSpins, and
        // the third is passed as a literal 0.
        var modePopupDto = new EndFreeSpinsPopupDto(response.FreeSpinsAmount, response.TotalFreeSpins, 0);
        await _machineOpenPopupManager.OpenPopupAsync<Slot283FreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(modePopupDto, token);
        
        // Both messages wait for the awaited open above; if that call throws, neither message is
        // sent.
        _eventAggregator.SendMessage<PopupIsClosed>();
        _eventAggregator.SendMessage<Ended>();
    }
}
