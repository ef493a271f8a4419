/*
 * Controls the Slot283 end-of-free-spins popup as a controller that yields a result.
 * OnInitializeAsync creates the popup with the current stage's cancellation token and fills it
 * from the DTO. OnStart shows it as a modal popup and, once that finishes, completes with
 * Unit.Nothing, which lets the code waiting on this controller continue. OnDispose releases the
 * popup.
 */
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;
using TelmeRia.Slot.Slot.Slot283.FreeSpins;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot283.Controllers;

public class Slot283FreeSpinsEndPopupController : ControllerWithResultBase
{
    private readonly ISlotUiControlFactory           _uiControlFactory;
    private readonly IStageHolder                    _stageHolder;
    private readonly EndFreeSpinsPopupDto            _dto;
    private          Slot283EndFreeSpinsPopup _popup;

    public Slot283FreeSpinsEndPopupController(ISlotUiControlFactory uiControlFactory, IStageHolder stageHolder,
                                              EndFreeSpinsPopupDto dto)
    {
        _uiControlFactory = uiControlFactory;
        _stageHolder      = stageHolder;
        _dto              = dto;
        
    }
    
    protected override async Task OnInitializeAsync()
    {
        var token  = _stageHolder.CurrentStage.StageCancellationToken;
        _popup = await _uiControlFactory.CreateAndInitializeAsync<Slot283EndFreeSpinsPopup>(token);
        Utils.ThrowCanceledIfNull(_popup!);
        
        string popupId = "show";
        // The popup is initialised with the fixed id "show", together with the DTO's mode id,
        // total free spins count and win amount.
        _popup.Init(popupId, _dto.FreeSpinModeId, _dto.TotalFreeSpinsCount, _dto.FreeSpinsWinAmount);
    }

    protected override async void OnStart()
    {
        // Without a created popup there is nothing to show, and Complete is not called.
        if (_popup == null) 
            return;
        
        var stage = _stageHolder.CurrentStage;

        await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
        
        Complete(Unit.Nothing);
    }

    protected override void OnStop()
    { }

    protected override void OnDispose()
    {
        _popup?.Dispose();
    }
}
