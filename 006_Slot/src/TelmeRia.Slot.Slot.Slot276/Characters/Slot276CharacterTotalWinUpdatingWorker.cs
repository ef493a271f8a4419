/*
 * Hands the current response's FreeSpinsAmount to the coins controller's UpdateTotalWin as one
 * synchronous worker step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The footer's total win shows what the free spins and the characters' features have won so far.</summary>
public class Slot276CharacterTotalWinUpdatingWorker : IWorker
{
    private readonly ISlotCoinsController _coinsController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot276CharacterTotalWinUpdatingWorker(ISlotCoinsController coinsController, IResponseProvider<SpinResponse> responseProvider)
    {
        _coinsController = coinsController;
        _responseProvider = responseProvider;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        var response = _responseProvider.Current;
        // With no current response the total win is left as it is. Otherwise the amount is passed
        // unchanged, with no arithmetic on it here.
        if (response != null)
        {
            _coinsController.UpdateTotalWin(response.FreeSpinsAmount);
        }
        return Task.CompletedTask;
    }
}
