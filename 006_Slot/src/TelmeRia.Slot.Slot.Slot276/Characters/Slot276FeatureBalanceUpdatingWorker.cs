/*
 * Passes the current spin's WinAmount to the coins controller's UpdateBalance as one synchronous
 * worker step, but only when there is a win.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The last spin of a character's feature puts the feature's win into the player's balance.</summary>
public class Slot276FeatureBalanceUpdatingWorker : IWorker
{
    private readonly ISlotCoinsController _coinsController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot276FeatureBalanceUpdatingWorker(ISlotCoinsController coinsController, IResponseProvider<SpinResponse> responseProvider)
    {
        _coinsController = coinsController;
        _responseProvider = responseProvider;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        var response = _responseProvider.Current;
        // A null response, or a WinAmount of zero or less, leaves the balance untouched. A
        // WinAmount of 500 passes 500.
        if (response != null && response.WinAmount > 0)
        {
            _coinsController.UpdateBalance(response.WinAmount);
        }
        return Task.CompletedTask;
    }
}
