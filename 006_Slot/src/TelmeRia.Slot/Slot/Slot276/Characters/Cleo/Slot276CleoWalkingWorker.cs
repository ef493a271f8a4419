/*
 * Walks the character across the reels, turning on a wild-reel effect when it reaches each
 * full-wild reel. Wild reels are taken from the spin response, shuffled, then visited one by one
 * while walk direction alternates left, right, left. The character's animation emits "reel_N"
 * events; filters registered up front route them to OnReelReached, which acts only for the reel
 * currently targeted in _targetReel.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276CleoWalkingWorker : IWorker
{
    private readonly int _cleoId;
    private readonly ISlot276RegularConfig _config;
    private readonly Slot276WildReelDataProvider _dataProvider;
    private readonly Slot276WildReelController _wildController;
    private readonly Slot276CharacterProvider _characterProvider;
    /// <summary>
    /// Set just before each walk so the reel event filters know which reel should react.
    /// </summary>
    private int _targetReel;

    public Slot276CleoWalkingWorker(
        int cleoId,
        ISlot276RegularConfig config,
        Slot276CharacterProvider characterProvider,
        Slot276WildReelDataProvider dataProvider,
        Slot276WildReelController wildController)
    {
        _cleoId = cleoId;
        _config = config;
        _dataProvider = dataProvider;
        _wildController = wildController;
        _characterProvider = characterProvider;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // Random visiting order; the order of the list drives which reel is targeted per walk.
        var wildReels = _dataProvider.GetWildReels().Randomize().ToList();
        var cleo = await _characterProvider.GetCharacterAsync<Slot276CleoUiControl>(_cleoId, token);
        var node = cleo.FindById<ControlNode>("character_3_wild");
        
        // One filter per reel index 0 to ReelCount - 1, registered on each call to this method.
        for (var i = 0; i < _config.ReelCount; i++)
        {
            // Copies the loop variable so each lambda keeps its own index instead of the final
            // value.
            var id = i;
            node.EventFilters.Add(new EventFilterByEventName($"reel_{id}", () => OnReelReached(id)));
        }

        // Starts negative so the first walk goes left; flipped after each reel.
        var direction = -1;
        foreach (var reel in wildReels)
        {
            _targetReel = reel;
            if (direction < 0)
            {
                await cleo.WalkLeftAsync(token);
                await cleo.StayLeftAsync(token);
            }
            else
            {
                await cleo.WalkRightAsync(token);
                await cleo.StayRightAsync(token);
            }

            direction *= -1;
        }
    }

    /// <summary>
    /// Reel events passed on the way are ignored. Example: order [3, 1]; while targeting 3, a
    /// "reel_1" event does nothing and "reel_3" calls ChangeReel(3).
    /// </summary>
    private void OnReelReached(int reel)
    {
        if (_targetReel == reel)
        {
            _wildController.ChangeReel(reel);
        }
    }
}
