/*
 * Looks up the hunter character control by the id passed at construction, with the lookup wrapped
 * in WithCancellation on the worker's token, and posts its idle state-machine event.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

public class Slot276HunterIdleWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _hunterId;

    public Slot276HunterIdleWorker(Slot276CharacterProvider characterProvider, int hunterId)
    {
        _characterProvider = characterProvider;
        _hunterId = hunterId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        (await _characterProvider.GetCharacterAsync<Slot276HunterUiControl>(_hunterId, token).WithCancellation(token)).IdleAsync(token);
    }
}
