/*
 * Plays Frank's exit animation: the control is fetched by the stored id, then ExitAsync is awaited
 * in the same expression, so the worker completes only after both the lookup and the exit have
 * finished.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Frank;

public class Slot276FrankDisappearingWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _frankId;

    public Slot276FrankDisappearingWorker(Slot276CharacterProvider characterProvider, int frankId)
    {
        _characterProvider = characterProvider;
        _frankId = frankId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        await (await _characterProvider.GetCharacterAsync<Slot276FrankUiControl>(_frankId, token).WithCancellation(token)).ExitAsync(token);
    }
}
