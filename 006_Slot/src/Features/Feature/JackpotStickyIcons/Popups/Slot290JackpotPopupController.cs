/*
 * Shows the jackpot win popup for one jackpot as a controller that returns a result.
 * Initialization creates the popup with the current stage's cancellation token and fills it from
 * the DTO. Start then shows the popup modally and closes it when either the modal task ends or the
 * configured delay runs out, whichever comes first. It then completes with an empty result.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Popups;

public class Slot290JackpotPopupController : ControllerWithResultBase
{
    private readonly Slot290JackpotFeatureConfig _jackpotFeatureConfig;
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly IStageHolder _stageHolder;
    private readonly Slot290JackpotPopupDto _popupDto;
    private Slot290JackpotPopup _popup;

    public Slot290JackpotPopupController(Slot290JackpotFeatureConfig jackpotFeatureConfig, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, Slot290JackpotPopupDto popupDto)
    {
        _jackpotFeatureConfig = jackpotFeatureConfig;
        _slotUiControlFactory = slotUiControlFactory;
        _stageHolder = stageHolder;
        _popupDto = popupDto;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot290JackpotPopup>(token);
            CustomizePopup(_popup);
        }
        catch (OperationCanceledException)
        {
            // ignored
        }
    }

    protected override async void OnStart()
    {
        base.OnStart();
        if(_popup == null)  return;

        var stage = _stageHolder.CurrentStage;
        // The delay acts as an auto-close: the popup closes once the delay elapses even if the
        // modal task has not finished, and Close is called in either case.
        await Task.WhenAny(stage.Screen
                .ShowModalPopupV3Async(_popup, stage.StageCancellationToken),
            GameTimer.Wait(_jackpotFeatureConfig.JackpotPopupDelay, null, stage.StageCancellationToken));
        _popup.Close();
        Complete(Unit.Nothing);
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
    }

    private void CustomizePopup(Slot290JackpotPopup popup)
    {
        popup.SetState(GetPopupState());
        popup.SetWinAmount(_popupDto.WinAmount);
    }
    private string GetPopupState()
    {
        // The jackpot id picks the popup state name from the config mapping.
        return _jackpotFeatureConfig.JackpotIdStatePopupMapping[_popupDto.JackpotId];
    }
}
