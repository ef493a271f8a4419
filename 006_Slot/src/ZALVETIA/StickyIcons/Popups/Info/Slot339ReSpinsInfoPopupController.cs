/*
 * Creates the re-spins info popup, shows it modally on the current stage's screen and completes
 * with Unit.Nothing once that show returns. When the popup reports that it has opened, it plays
 * show, idle and hide in order and then closes itself, even if cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Info;

public class Slot339ReSpinsInfoPopupController : ControllerWithResultBase
{
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly IStageHolder _stageHolder;

    protected Slot339ReSpinsInfoPopup Popup;

    public Slot339ReSpinsInfoPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
    {
        _slotUiControlFactory = slotUiControlFactory;
        _stageHolder = stageHolder;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            // If the stage token cancels creation, Popup stays null and OnStart returns without
            // ever calling Complete.
            var token = _stageHolder.CurrentStage.StageCancellationToken;

            Popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot339ReSpinsInfoPopup>(token);
            Popup.OnOpened += OnPopupOpened;
        }
        catch (OperationCanceledException)
        {
        }
    }

    protected override async void OnStart()
    {
        if (Popup == null)
        {
            return;
        }
        
        var currentStage = _stageHolder.CurrentStage;
        var screen = currentStage.Screen;

        await screen.ShowModalPopupV3Async(Popup, currentStage.StageCancellationToken);
        Complete(Unit.Nothing);
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        if (Popup != null)
        {
            Popup.OnOpened -= OnPopupOpened;
            Popup.Dispose();
        }
    }
    
    private async void OnPopupOpened()
    {
        try
        {
            // Cancellation is caught here because an exception left in an async void handler would
            // escape to the synchronization context.
            await OnPopupOpenedAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    private async Task OnPopupOpenedAsync(CancellationToken token)
    {
        try
        {
            await Popup.ShowAsync(DisposeToken);
            // Idle uses the passed token while show and hide use DisposeToken; when called from
            // OnPopupOpened, both are the same token.
            await Popup.IdleAsync(token);
            await Popup.HideAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Close runs whether the sequence finished or was cancelled.
            Popup.Close();
        }
    }
}
