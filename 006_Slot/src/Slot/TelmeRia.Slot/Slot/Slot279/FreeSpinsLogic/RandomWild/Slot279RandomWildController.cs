/*
 * Starts wild placement for the current spin. It reads the dynamic icon indexes from the current
 * response, plays one transition sound and hands the indexes to the placement controller.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

public class Slot279RandomWildController
{
    private readonly ISlot236RandomWildPlacementController _placementController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Lazy<SoundPlayerNode> _sound;

    public Slot279RandomWildController(
        ISlot236RandomWildPlacementController placementController,
        IResponseProvider<SpinResponse> responseProvider,
        ISlotSceneProvider sceneProvider
        )
    {
        _placementController = placementController;
        _responseProvider = responseProvider;

        // The sound node is looked up in the sound scene on first use, so the scene only needs to
        // be loaded by the first placement that has wilds.
        _sound = new Lazy<SoundPlayerNode>(() =>
            sceneProvider.SoundScene.FindById<ControlNode>("icon_transition_15_sound").GetSound());
    }

    public Task PlaceWildsAsync(CancellationToken token)
    {
        var indexes = _responseProvider.Current.GetDynamicIconIndexes();

        // With no dynamic icons the method completes at once, without playing the sound or calling
        // the placement controller.
        if (indexes.Count == 0)
        {
            return Task.CompletedTask;
        }
        _sound.Value.Play();
        return _placementController.PlaceAsync(indexes, token);
    }
}
