/*
 * Animates a progress icon from the reels to a target node inside a shared "fly_holder" container.
 * Each move creates a fly control through the factory, attaches it to the holder, runs its fly
 * action on the frame pulse, and always detaches it afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot313.Progressive;

public class Slot313FlyProgressProcessor : ISlot237FlyProgressProcessor
{
    private readonly ISlot237FlyProgressFactory _flyControlFactory;
    private readonly Lazy<ContainerNode> _flyHolder;
    private readonly IFramePulse _pulse;

    public Slot313FlyProgressProcessor(ISlot237FlyProgressFactory flyControlFactory, ISlotSceneProvider slotSceneProvider, IFramePulse pulse)
    {
        _flyControlFactory = flyControlFactory;
        _pulse = pulse;

        // The holder lookup waits until the first move and is cached from then on, so the scene
        // must contain "fly_holder" by the time of that call.
        _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
    }

    public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
    {
        var flyHolder = _flyHolder.Value;
        var origin = flyHolder.TransformModel;
        var flyObjectControl = await _flyControlFactory.CreateAsync(icon, origin, target.TransformModel, token);
        
        // The node is attached before the action starts so it is visible while it flies.
        flyHolder.AddChild(flyObjectControl.Node);
        try
        {
            await _pulse.StartActionAsync(flyObjectControl.GetFlyAction(target), token);
            // Runs only after the fly action has finished without cancellation or error.
            flyObjectControl.PostEvent("empty");
        }
        finally
        {
            // Runs in finally so the node is detached even when the move is cancelled or throws.
            flyHolder.RemoveChild(flyObjectControl.Node);
        }
    }
}
