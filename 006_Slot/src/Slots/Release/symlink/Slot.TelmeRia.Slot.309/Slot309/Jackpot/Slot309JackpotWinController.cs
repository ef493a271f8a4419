/*
 * Opens the jackpot popup when the progressive data reports a jackpot win with a positive amount,
 * passing the amount and jackpot id to the popup controller. Otherwise it completes at once, so
 * callers can await it on every spin without checking for a win first.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot309.Jackpot;

public class Slot309JackpotWinController
{
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly Slot309ProgressiveDataProvider _dataProvider;

    public Slot309JackpotWinController(
        IMachineOpenPopupManager machineOpenPopupManager,
        Slot309ProgressiveDataProvider dataProvider)
    {
        _machineOpenPopupManager = machineOpenPopupManager;
        _dataProvider = dataProvider;
    }

    public Task ShowJackpotPopupAsync(CancellationToken token)
    {
        var winJackpotId = _dataProvider.GetWinJackpotId(out var winJackpotAmount);
        // A zero or negative amount skips the popup and yields a completed task.
        if (!(winJackpotAmount > 0))
            return Task.CompletedTask;

        var popupData = new Slot307JackpotDto(winJackpotAmount, winJackpotId);
        // The popup is opened as a machine-source blocking action of the MachineJackpotPopup type,
        // and the returned task is handed back as is for the caller to await.
        return _machineOpenPopupManager.OpenPopupAsync<Slot309JackpotPopupController, Slot307JackpotDto, Unit>(
            popupData,
            token,
            BlockingActionCommandType.MachineJackpotPopup,
            false,
            BlockingActionSource.Machine);
    }
}
