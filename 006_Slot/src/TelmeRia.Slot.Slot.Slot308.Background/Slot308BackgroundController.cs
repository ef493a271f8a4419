/*
 * Switches the reel background node "reel_bg" between its "default" state for regular spins and
 * its "fs" state for free spins. The node is found on first use and cached, so the slot scene must
 * already be loaded when either method is first called.
 */
using System;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot308.Background;

public class Slot308BackgroundController : IBackgroundController
{
    private const string BackgroundId = "reel_bg";

    private readonly Lazy<ControlNode> _background;

    public Slot308BackgroundController(ISlotSceneProvider scene)
    {
        _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(BackgroundId));
    }

    public void ShowRegularBackground()
        => _background.Value.PostStateMachineEvent("default");

    public void ShowFreeSpinBackground()
        => _background.Value.PostStateMachineEvent("fs");
}
