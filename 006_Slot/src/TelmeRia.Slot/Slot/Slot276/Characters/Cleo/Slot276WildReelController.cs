/*
 * Controls the wild-reel effect nodes of the slot scene, switching one on, animating one or
 * turning all off via state machine events. The nodes are found on first use, so the scene must
 * exist by then.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276WildReelController
{
    private const string WildReelPattern = "wild_reel_{0}";

    private readonly Lazy<IList<ContainerNode>> _nodes;

    public Slot276WildReelController(ISlotSceneProvider scene)
    {
        // Lazy so the scene search happens on first access, not at construction.
        _nodes = new Lazy<IList<ContainerNode>>(() => scene.SlotScene.FindAllByPattern<ContainerNode>(WildReelPattern));
    }

    public void ChangeReel(int reel)
    {
        // Indexes by reel number, so the found nodes are taken in reel order; an index past the
        // list throws.
        _nodes.Value[reel].PostStateMachineEvent("on");
    }

    public void StartReelAnimation(int reel)
    {
        _nodes.Value[reel].PostStateMachineEvent("anim");
    }

    public void ResetReels()
    {
        foreach (var node in _nodes.Value)
        {
            node.PostStateMachineEvent("off");
        }
    }
}
