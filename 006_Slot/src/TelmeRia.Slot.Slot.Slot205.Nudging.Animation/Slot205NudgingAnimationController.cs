/*
 * Plays the nudge animation for a reel. The idle node and the holder node are looked up in the
 * slot scene only on first use. The main control is also created on first use and added to the
 * holder. A nudge hides the idle animation, plays the main control's up or down move for the reel,
 * then posts default to bring the idle animation back.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot205.Nudging.Animation;

internal class Slot205NudgingAnimationController : INudgingAnimationController
{
    private const string HolderId = "anim_toad_holder";
    private const string IdleAnimationId = "toad";
    
    private readonly Lazy<ContainerNode> _animationHolder;
    private readonly Lazy<ControlNode> _idleAnimation;
    private readonly Lazy<Slot205NudgingAnimationControl> _mainAnimation;

    public Slot205NudgingAnimationController(ISlotSceneProvider sceneProvider, ISlotUiControlFactory uiFactory)
    {
        _idleAnimation = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(IdleAnimationId));
        _animationHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(HolderId));
        // Creating the control resolves _animationHolder first, so the holder node must exist in
        // the scene by the first nudge.
        _mainAnimation = new Lazy<Slot205NudgingAnimationControl>(() =>
        {
            var animation = uiFactory.CreateAndInitialize<Slot205NudgingAnimationControl>();
            _animationHolder.Value.AddChild(animation);
            return animation;
        });
    }

    public async Task StartNudgeAnimationAsync(int reel, int direction, CancellationToken token)
    {
        // The state machine is restarted so every nudge begins from its initial state.
        _mainAnimation.Value.RestartStateMachine();
        _idleAnimation.Value.PostStateMachineEvent("hide");
        
        // Direction -1 plays the up move; any other value, including 1, plays the down move.
        if (direction == -1)
            await _mainAnimation.Value.MoveUpAsync(reel, token);
        else
            await _mainAnimation.Value.MoveDownAsync(reel, token);
        
        _idleAnimation.Value.PostStateMachineEvent("default");
    }
}
