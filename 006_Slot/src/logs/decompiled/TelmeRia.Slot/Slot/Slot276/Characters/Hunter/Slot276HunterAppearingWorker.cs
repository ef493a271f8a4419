/*
 * Fetches the hunter character control for the stored id and awaits its appear event, which the
 * control posts to its state machine. Both the lookup and the event run on the token passed to
 * DoWorkAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

public class Slot276HunterAppearingWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _hunterId;

    public Slot276HunterAppearingWorker(Slot276CharacterProvider characterProvider, int hunterId)
    {
        _characterProvider = characterProvider;
        _hunterId = hunterId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot276HunterUiControl character = await _characterProvider.GetCharacterAsync<Slot276HunterUiControl>(_hunterId, token).WithCancellation(token);
        await character.AppearAsync(token);
    }
}
