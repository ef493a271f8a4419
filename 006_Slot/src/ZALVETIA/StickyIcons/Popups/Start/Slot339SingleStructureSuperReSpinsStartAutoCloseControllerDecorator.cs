/*
 * Wraps the regular re-spins start popup controller. When the IsSuperReSpinsStart condition holds,
 * it opens its own super re-spins popup through the popup manager, using data from the start data
 * provider. Otherwise it passes the call to the wrapped controller. The super popup's controller
 * plays show, then hide, and closes without waiting for the start button.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Start;

public class Slot339SingleStructureSuperReSpinsStartAutoCloseControllerDecorator : IReSpinsStartPopupController
{
    private readonly IStartReSpinsPopupDataProvider _dataProvider;
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly IReSpinsStartPopupController _reSpinsStartPopupControllerImplementation;
    private readonly ICondition _isSuperReSpinsTriggeredCondition;

    public Slot339SingleStructureSuperReSpinsStartAutoCloseControllerDecorator(
        IConditionProvider conditionProvider,
        IReSpinsStartPopupController reSpinsStartPopupControllerImplementation,
        IStartReSpinsPopupDataProvider dataProvider,
        IMachineOpenPopupManager popupManager
        )
    {
        _reSpinsStartPopupControllerImplementation = reSpinsStartPopupControllerImplementation;
        _dataProvider = dataProvider;
        _popupManager = popupManager;
        _isSuperReSpinsTriggeredCondition = conditionProvider.GetCondition<ICondition>("IsSuperReSpinsStart");
    }

    public Task ShowPopupAsync(CancellationToken token)
    {
        // The condition is checked on each call, so one decorator can route to either popup from
        // one spin to the next.
        if (_isSuperReSpinsTriggeredCondition.IsSatisfied())
        {
            return ShowSuperReSpinsTriggeredPopup(token);
        }

        return _reSpinsStartPopupControllerImplementation.ShowPopupAsync(token);
    }

    public Task ShowSuperReSpinsTriggeredPopup(CancellationToken token)
    {
        var dto = _dataProvider.GetPopupData();
        // Opened with the UserInput blocking command type.
        return _popupManager.OpenPopupAsync<
            Slot339SingleStructureSuperReSpinsStartPopupAutoCloseController,
            StartReSpinPopupDto,
            Unit>(dto, token, BlockingActionCommandType.UserInput);
    }
}

public class Slot339SingleStructureSuperReSpinsStartPopupAutoCloseController :
    Shared.Popups.ReSpins.Structures.SingleStructure.Base.SingleStructureReSpinsStartPopupControllerBase<Slot339StartSuperReSpinsPopup>
{
    public Slot339SingleStructureSuperReSpinsStartPopupAutoCloseController(
        Slots.Common.Machines.Resources.ISlotUiControlFactory slotUiControlFactory,
        StartReSpinPopupDto startReSpinPopupDto,
        Slots.Common.StagesBase.IStageHolder stageHolder) : base(slotUiControlFactory, startReSpinPopupDto, stageHolder)
    {
    }
    
    protected override async Task OnPopupOpenedAsync(CancellationToken token)
    {
        try
        {
            // Hide follows show directly, with no idle step, so the popup closes itself once both
            // finish; Close in finally also runs on cancellation.
            await Popup.ShowAsync(DisposeToken);
            await Popup.HideAsync(DisposeToken);
        }
        catch (TaskCanceledException)
        {
            
        }
        finally
        {
            Popup.Close();
        }
    }

    /// <summary>
    /// Pressing start does nothing extra here, because the popup already closes on its own.
    /// </summary>
    protected override Task OnStartButtonPressedAsync(CancellationToken token)
    {
        return Task.CompletedTask;
    }
}
