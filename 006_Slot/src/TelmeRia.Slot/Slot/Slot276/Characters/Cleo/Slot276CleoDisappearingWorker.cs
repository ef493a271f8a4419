/*
 * Makes the character with the given id walk off screen once wild-reel walking is over. The exit
 * side follows the parity of the wild-reel count, which matches the last walk direction of the
 * walking worker.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276CleoDisappearingWorker : IWorker
{
    private readonly int _cleoId;
    private readonly Slot276CharacterProvider _characterProvider;
    private readonly Slot276WildReelDataProvider _dataProvider;

    public Slot276CleoDisappearingWorker(int cleoId, Slot276CharacterProvider characterProvider, Slot276WildReelDataProvider dataProvider)
    {
        _cleoId = cleoId;
        _dataProvider = dataProvider;
        _characterProvider = characterProvider;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        var cleo = await _characterProvider.GetCharacterAsync<Slot276CleoUiControl>(_cleoId, token).WithCancellation(token);
        // Walking starts left and alternates, so two wild reels end on a right walk and exit
        // right; three end left and exit left. Zero counts as even, so it exits right.
        if (_dataProvider.IsEvenReelsCount())
        {
            await cleo.LeaveRightAsync(token);
        }
        else
        {
            await cleo.LeaveLeftAsync(token);
        }
    }
}
