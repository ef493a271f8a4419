/*
 * Fetches the Frank character control that matches the feature id supplied at construction, then
 * awaits its extra power-up animation through PowerUpExtraAsync. Work finishes when that animation
 * task completes, and the same token flows into both the lookup and the animation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Frank;

public class Slot276ElectricityAnimationExtraWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _featureId;

    public Slot276ElectricityAnimationExtraWorker(Slot276CharacterProvider characterProvider, int featureId)
    {
        _characterProvider = characterProvider;
        _featureId = featureId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot276FrankUiControl character = await _characterProvider.GetCharacterAsync<Slot276FrankUiControl>(_featureId, token).WithCancellation(token);
        await character.PowerUpExtraAsync(token);
    }
}
