/*
 * Resets the displayed total win to zero when the condition resolved under the regular-spin,
 * free-spins-start or first-multiple-feature-spin name is satisfied, and leaves it untouched
 * otherwise. The condition is fetched once at construction and evaluated again on each run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276TotalWinResetWorker : IWorker
{
    private readonly ISlotCoinsController _coinsController;

    private readonly ICondition _isRegularSpinModeOrFsStartOrFirstSpinMultipleFeature;

    public Slot276TotalWinResetWorker(ISlotCoinsController coinsController, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
    {
        _coinsController = coinsController;
        _isRegularSpinModeOrFsStartOrFirstSpinMultipleFeature = conditionProvider.GetCondition<ICondition>("IsRegularSpinModerOrFsStartOrFirstSpinMultipleFeature");
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        if (_isRegularSpinModeOrFsStartOrFirstSpinMultipleFeature.IsSatisfied())
        {
            // Zero is passed as a double, matching the controller's total-win parameter.
            _coinsController.UpdateTotalWin(0.0);
        }
        return Task.CompletedTask;
    }
}
