/*
 * Brings the wolf man on screen: the control for the stored id is fetched with the lookup wrapped
 * in WithCancellation, then its appear event is awaited with the same token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Core.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;

public class Slot276WolfManAppearingWorker : IWorker
{
    private readonly Slot276CharacterProvider _characterProvider;

    private readonly int _wolfManId;

    public Slot276WolfManAppearingWorker(Slot276CharacterProvider characterProvider, int wolfManId)
    {
        _characterProvider = characterProvider;
        _wolfManId = wolfManId;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot276WolfManUiControl character = await _characterProvider.GetCharacterAsync<Slot276WolfManUiControl>(_wolfManId, token).WithCancellation(token);
        await character.AppearAsync(token);
    }
}
