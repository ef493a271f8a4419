/*
 * Fetches the hunter control for the stored character id and posts its action event, which the
 * control exposes as ShootAsync. Here the lookup is awaited directly rather than through
 * WithCancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

public class Slot276HunterShootingWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _characterId;

    public Slot276HunterShootingWorker(Slot276CharacterProvider characterProvider, IFramePulse framePulse, ISlot276HunterConfig hunterConfig, int characterId)
    {
        _characterProvider = characterProvider;
        _characterId = characterId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot276HunterUiControl character = await _characterProvider.GetCharacterAsync<Slot276HunterUiControl>(_characterId, token);
        character.ShootAsync(token);
    }
}
