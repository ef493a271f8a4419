/*
 * Wraps the free-spins particle scene object and switches it between its shown and default look by
 * posting state-machine events to its node.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

[SlotResource("slot/freeSpins/particle.object")]
[NotUniquePerMoment(14)]
public class Slot279FreeSpinsParticle : UiControl
{
    private ControlNode _sceneNode = default!;

    public Slot279FreeSpinsParticle(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();

        // The scene object must be a ControlNode or this cast throws; Show and Hide use this
        // field, so they only work after initialization.
        _sceneNode = (ControlNode)_sceneObject;
    }

    public void Show()
    {
        _sceneNode.PostStateMachineEvent("show");
    }

    public void Hide()
    {
        _sceneNode.PostStateMachineEvent("default");
    }
}
