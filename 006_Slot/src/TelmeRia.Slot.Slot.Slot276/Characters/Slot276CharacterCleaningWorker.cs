/*
 * Runs the character cleaner as one synchronous worker step: each character the repository gives
 * up in RemoveAll is detached from its parent, and then the task completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276CharacterCleaningWorker : IWorker
{
    private readonly Slot276CharacterCleaner _characterCleaner;

    public Slot276CharacterCleaningWorker(Slot276CharacterCleaner characterCleaner)
    {
        _characterCleaner = characterCleaner;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _characterCleaner.Clean();
        return Task.CompletedTask;
    }
}
