using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>Once the free spins end, the characters' message panel goes back to its default look.</summary>
public class Slot276CharacterMessageDisabledWorker : IWorker
{
    private readonly Slot276CharacterMessageViewController _messageViewController;

    public Slot276CharacterMessageDisabledWorker(Slot276CharacterMessageViewController messageViewController)
    {
        _messageViewController = messageViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _messageViewController.Default();
        return Task.CompletedTask;
    }
}
