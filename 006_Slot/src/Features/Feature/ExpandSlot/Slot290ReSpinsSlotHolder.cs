/*
 * Switches the re-spins reel area between expansion modes by posting state machine events to the
 * "slot_1" scene node. It remembers the last mode so that other classes, such as the sticky
 * upgrade decorator, can read it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;

public class Slot290ReSpinsSlotHolder
{
    private readonly Lazy<AbstractNode> _slotHolder;
    public int ExpansionMode { get; private set; }

    public Slot290ReSpinsSlotHolder(TelmeRia.Slot.Scene.ISlotSceneProvider sceneProvider)
    {
        // The node lookup is deferred until the first mode change, so the scene only has to exist
        // by then.
        _slotHolder = new Lazy<AbstractNode>(() =>
        {
            var scene = sceneProvider.SlotScene;

            return scene.FindById($"slot_{1}")!;
        });
    }

    public Task SetGameModeAsync(int mode,CancellationToken token)
    {
        ExpansionMode = mode;
        return _slotHolder.Value.PostStateMachineEventAsync($"show_{mode}_transition", token).WithCancellation(token);
    }
    public void SetGameMode(int mode)
    {
        ExpansionMode = mode;
        _slotHolder.Value.PostStateMachineEvent($"show_{mode}");
    }
}
