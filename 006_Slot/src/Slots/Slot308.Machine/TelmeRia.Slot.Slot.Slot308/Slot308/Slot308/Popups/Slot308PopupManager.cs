/*
 * Opens the start and end free-spin popups through the machine popup manager. Each popup opens as
 * a unique blocking OpenPopupStage action sourced from the base game. The start data is built from
 * the current spin response, and the end data comes from the end-popup data provider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot308.Popups;

[Obsolete("Dont do such components, dont use it either. For show end of fs popup use workers " +
          "and TelmeRia.Shared.Popups.FreeSpins infra")]
internal class Slot308PopupManager
{
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
    private readonly IResponseProvider<SpinResponse> _response;

    public Slot308PopupManager(IMachineOpenPopupManager popupManager, IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IResponseProvider<SpinResponse> response)
    {
        _popupManager = popupManager;
        _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
        _response = response;
    }

    public Task ShowStartFreeSpinsPopup(CancellationToken token)
    {
        // The remaining free-spin count fills both the first and the third constructor arguments.
        // The mode id then lets the start controller choose its silver or gold state.
        var startPopupDto = new StartFreeSpinsPopupDto(
            _response.Current.FreeSpins.Count,
            _response.Current.TotalFreeSpins,
            _response.Current.FreeSpins.Count,
            _response.Current.freeSpinModeId);

        return _popupManager.OpenPopupAsync<Slot308FreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(
                startPopupDto, token, BlockingActionCommandType.OpenPopupStage, isUnique: true,
                source: BlockingActionSource.BaseGame);
    }

    public Task ShowEndFreeSpinsPopup(CancellationToken token)
    {
        var data = _endFreeSpinsPopupDataProvider.GetPopupData();
        return _popupManager.OpenPopupAsync<Slot308FreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(
            data, token, BlockingActionCommandType.OpenPopupStage, isUnique: true,
            source: BlockingActionSource.BaseGame);
    }
}
