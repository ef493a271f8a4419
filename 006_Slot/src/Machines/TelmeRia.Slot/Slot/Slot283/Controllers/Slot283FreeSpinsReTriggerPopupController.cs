/*
 * Gates the free-spins retrigger popup behind a condition so it can be used where a free-spin
 * start popup controller is expected. The condition is looked up once in the constructor. Each
 * ShowPopupAsync call checks it and either delegates to the retrigger controller or returns an
 * already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;

namespace TelmeRia.Slot.Slot.Slot283.Controllers;

public class Slot283FreeSpinsReTriggerPopupController : IFreeSpinStartPopupController
{
    private readonly IFreeSpinReTriggerPopupController _fsReTriggerController;
    private readonly ICondition _isFreeSpinsReTrigger;

    public Slot283FreeSpinsReTriggerPopupController(IConditionProvider conditionProvider, IFreeSpinReTriggerPopupController fsReTriggerController)
    {
        _fsReTriggerController = fsReTriggerController;
        _isFreeSpinsReTrigger   = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
    }
    
    public Task ShowPopupAsync(CancellationToken token)
    {
        if (!_isFreeSpinsReTrigger.IsSatisfied()) 
            return Task.CompletedTask;
        
        return _fsReTriggerController.ShowPopupAsync(token);
    }
}
