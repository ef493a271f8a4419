/*
 * Stops the characters' background sound by posting stop_character_sound to the state machine of
 * the free_spins_bg node, the same node the background sound worker posts its start event to, and
 * completes at once.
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

/// <summary>Stops the background sound of the characters.</summary>
public class Slot276CharacterSoundDisableWorker : IWorker
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Lazy<AbstractNode> _soundHolder;

    public Slot276CharacterSoundDisableWorker(ISlotSceneProvider sceneProvider, IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
        // The lookup is deferred to the first run and then cached. If no node has that id, the
        // post is skipped.
        _soundHolder = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("free_spins_bg"));
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _soundHolder.Value?.PostStateMachineEvent("stop_character_sound");
        return Task.CompletedTask;
    }
}
