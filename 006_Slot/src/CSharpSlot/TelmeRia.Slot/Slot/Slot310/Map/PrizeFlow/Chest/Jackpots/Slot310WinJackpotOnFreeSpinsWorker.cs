/*
 * Shows the jackpot popup for jackpot id 3 during free spins. Its value combines the feature's
 * total value, a bet multiplier read from the progressive state, and the prize pool. After the
 * popup call returns, the free spins win box is updated with the response's free spins amount.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox;
using Monosyne;
using Slots.Common.API.Model.Machine;
using JackpotDescription = TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup.Slot310JackpotPopupModel;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots;

public class Slot310WinJackpotOnFreeSpinsWorker : IWorker
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly GameFeatureManager _featureManager;
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly ISlot310FreeSpinsWinBoxController _winBoxController;
    
    public Slot310WinJackpotOnFreeSpinsWorker(IResponseProvider<SpinResponse> responseProvider,
        GameFeatureManager featureManager, 
        IMachineOpenPopupManager popupManager,
        ISlot310FreeSpinsWinBoxController winBoxController)
    {
        _responseProvider = responseProvider;
        _featureManager = featureManager;
        _popupManager = popupManager;
        _winBoxController = winBoxController;
    }
    
    public async Task DoWorkAsync(CancellationToken token)
    {
        ProgressiveState progressiveState = _responseProvider.Current.GetProgressiveState(3);
        // Example: a feature total of 100 and a multiplier of 2.5 give 250. With a pool of 40 the
        // jackpot is 290, and Math.Floor drops any fraction, so 290.7 would show as 290.
        double backendValue = _featureManager.TotalFeatureValue * progressiveState.GetTotalBetMultiplier("COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT");
        double jpValue = backendValue + progressiveState.coinsPrizePool;
        JackpotDescription jackpotDescription = new JackpotDescription
        {
            JackpotId = 3,
            TotalWin = (long)Math.Floor(jpValue)
        };
        
        await _popupManager.OpenPopupAsync<Slot310JackpotPopupController, JackpotDescription, Unit>(jackpotDescription, token);

        // The win box is set from the response's free spins amount, not from the jackpot total
        // computed above.
        await _winBoxController.SetWinAsync((long)Math.Floor(_responseProvider.Current.FreeSpinsAmount), token);
    }
}
