/*
 * Fills and shows the free-spin badge: it picks a count from the badge data provider, taking the
 * free-spins amount when the hunter free-spins condition holds against the current spin response
 * and the feature amount otherwise. It then shows the panel and writes that count, all
 * synchronously, returning a completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

public class Slot276HunterBadgeWorker : IWorker
{
    private readonly Slot276HunterBadgeController _badgeController;

    private readonly Slot276BadgeDataProvider _badgeDataProvider;

    private readonly ICondition _isHunterFreeSpins;

    private readonly ICondition _badgeCondition;

    public Slot276HunterBadgeWorker(IResponseProvider<SpinResponse> responseProvider, Slot276HunterBadgeController badgeController, Slot276BadgeDataProvider badgeDataProvider, IConditionProvider conditionProvider)
    {
        _badgeController = badgeController;
        _badgeDataProvider = badgeDataProvider;
        _isHunterFreeSpins = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsHunterFreeSpins").WrapWithProvider(responseProvider);
        _badgeCondition = conditionProvider.GetCondition<ICondition>("BadgeCondition");
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        int badgeAmount = (_isHunterFreeSpins.IsSatisfied() ? _badgeDataProvider.GetBadgeAmountOnFreeSpins() : _badgeDataProvider.GetBadgeAmountOnFeature());
        // The count is computed even when the badge condition fails; in that case nothing at all
        // is posted to the panel.
        if (_badgeCondition.IsSatisfied())
        {
            _badgeController.Show();
            _badgeController.Set(badgeAmount);
        }
        return Task.CompletedTask;
    }
}
