using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

/// <summary>Hides the Hunter's free spins badge when other free spins follow the scatter.</summary>
public class Slot276DisableBadgeWorker : IWorker
{
    private readonly Slot276HunterBadgeController _badgeController;

    public Slot276DisableBadgeWorker(Slot276HunterBadgeController badgeController)
    {
        _badgeController = badgeController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _badgeController.Hide();
        return Task.CompletedTask;
    }
}
