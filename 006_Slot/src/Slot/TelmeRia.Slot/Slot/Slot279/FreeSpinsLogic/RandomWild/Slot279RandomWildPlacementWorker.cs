/*
 * Runs random wild placement as a worker step, but only when the ReplaceFreeSpinsWilds condition
 * holds for the spin response.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

public class Slot279RandomWildPlacementWorker : IWorker
{
    private readonly Slot279RandomWildController _randomWildController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ICondition _isAnyFsState;

    public Slot279RandomWildPlacementWorker(
        Slot279RandomWildController randomWildController,
        IConditionProvider conditionProvider,
        IResponseProvider<SpinResponse> responseProvider)
    {
        _randomWildController = randomWildController;
        _responseProvider = responseProvider;

        // The same named condition gates Slot279FreeSpinsResponseModifier; wrapping it with the
        // response provider lets IsSatisfied be called here without passing responses.
        _isAnyFsState = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("ReplaceFreeSpinsWilds")
            .WrapWithProvider(responseProvider);
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // When the condition fails, the worker finishes immediately and no wilds are placed.
        if (_isAnyFsState.IsSatisfied() == false)
        {
            return Task.CompletedTask;
        }

        return _randomWildController.PlaceWildsAsync(token);
    }
}
