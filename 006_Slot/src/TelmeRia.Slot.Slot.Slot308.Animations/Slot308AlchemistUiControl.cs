/*
 * Wraps the scene object named in the SlotResource attribute and drives its state machine: "show"
 * plays it and "default" resets it. _root is set only in InitializeComponents, so Show, Hide and
 * ShowAsync need initialization to have run first.
 */
using JetBrains.Annotations;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot308.Animations;

[UsedImplicitly]
[SlotResource("slot/good_fortune/scene.object")]
internal class Slot308AlchemistUiControl : UiControl
{
    private ControlNode _root;

    public Slot308AlchemistUiControl(AbstractNode rootNode)
        : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();

        _root = (ControlNode)(object)_sceneObject;
    }

    public void Show()
    {
        _root.PostStateMachineEvent("show");
    }

    public void Hide()
    {
        _root.PostStateMachineEvent("default");
    }

    /// <summary>
    /// Returns the task from posting "show", so awaiting it waits for that state-machine transition
    /// under the given token.
    /// </summary>
    public Task ShowAsync(CancellationToken token)
    {
        return _root.PostStateMachineEventAsync("show", token);
    }
}
