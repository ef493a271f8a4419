/*
 * Drives the free-spin counter panel in the slot scene by posting named state-machine events to it
 * and writing a count into its text node. Both nodes are found lazily on first use, so the scene
 * must be available before any method is called, and the text node is searched only inside the
 * panel.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

public class Slot276HunterBadgeController
{
    private readonly Lazy<ControlNode> _freeSpinCounterPanel;

    private readonly Lazy<AbstractTextRendererNode> _freeSpinCounterText;

    public Slot276HunterBadgeController(ISlotSceneProvider sceneProvider)
    {
        _freeSpinCounterPanel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("freespin_panel"));
        _freeSpinCounterText = new Lazy<AbstractTextRendererNode>(() => _freeSpinCounterPanel.Value.FindById<AbstractTextRendererNode>("fs_count"));
    }

    public void Show()
    {
        _freeSpinCounterPanel.Value.PostStateMachineEvent("show");
    }

    public void Default()
    {
        _freeSpinCounterPanel.Value.PostStateMachineEvent("default");
    }

    public void Hide()
    {
        _freeSpinCounterPanel.Value.PostStateMachineEvent("hide");
    }

    public void Recycle()
    {
        _freeSpinCounterPanel.Value.PostStateMachineEvent("recycle");
    }

    public void Spend()
    {
        _freeSpinCounterPanel.Value.PostStateMachineEvent("spend");
    }

    public void Set(int count)
    {
        // The recycle event is posted before the new text is written, so every count change also
        // restarts the panel's recycle state; the badge worker posts show just before calling
        // this.
        Recycle();
        _freeSpinCounterText.Value.TextRenderer.Text = count.ToString();
    }
}
