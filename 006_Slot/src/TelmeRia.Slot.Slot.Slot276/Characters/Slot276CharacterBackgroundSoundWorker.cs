/*
 * Posts a character_sound event named after the current response's free spins mode id to the state
 * machine of the scene node free_spins_bg, then completes at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>Plays the background sound of the character whose feature begins (the free spins mode's).</summary>
public class Slot276CharacterBackgroundSoundWorker : IWorker
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Lazy<AbstractNode> _soundHolder;

    public Slot276CharacterBackgroundSoundWorker(ISlotSceneProvider sceneProvider, IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
        // The Lazy defers the node lookup to the first run, so the scene must be loaded by then.
        // Its result is kept afterwards, even when it is null.
        _soundHolder = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("free_spins_bg"));
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // A mode id of 3 gives character_sound_3. With no current response the event is
        // character_sound_0, and a missing node skips the post.
        _soundHolder.Value?.PostStateMachineEvent($"character_sound_{_responseProvider.Current?.freeSpinModeId ?? 0}");
        return Task.CompletedTask;
    }
}
