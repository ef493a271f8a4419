/*
 * Flies a coin animation from an icon to a target node. Each call creates a control through the
 * factory, attaches it under the scene's "fly_holder" container, and runs a combined state and
 * move action toward the target. It then posts "empty" and detaches the control. The holder is
 * found on first use, so the slot scene must be loaded before the first move.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot326.Config;
using Monosyne;
using Monosyne.Scene.V3;
using static Monosyne.Ext.ActionExtensions;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    public class Slot326FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly IFramePulse _pulse;
        private readonly ISlot326FlyProgressFactory _flyControlFactory;
        private readonly Slot326ProgressiveConfig _chestConfig;
        
        private readonly Lazy<ContainerNode> _flyHolder;

        public Slot326FlyProgressProcessor(ISlot326FlyProgressFactory flyControlFactory,
            Slot326ProgressiveConfig chestConfig,
            ISlotSceneProvider slotSceneProvider,
            IFramePulse pulse)
        {
            _flyControlFactory = flyControlFactory;
            _chestConfig = chestConfig;
            _pulse = pulse;

            // The scene search is deferred to the first move, and its result is reused for all
            // later calls.
            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            var flyOrigin = _flyHolder.Value.TransformModel;
            // The mapped value becomes part of the state name, e.g. a value X plays state show_X.
            var flyAnimationAction = _chestConfig.IconToCoinsIdMapping[icon.DrawableIndex];
            
            var flyObjectControl = await _flyControlFactory.CreateAsync(icon, flyOrigin, target.TransformModel, token);
            _flyHolder.Value.AddChild(flyObjectControl.Node);
            // The finally block detaches the control even when the action is cancelled or fails;
            // "empty" is posted only after the action completes.
            try
            {
                await _pulse.StartActionAsync(flyObjectControl.GetFlyActionWithState(target, $"show_{flyAnimationAction}"),
                    token);
                flyObjectControl.PostEvent("empty");
            }
            finally
            {
                _flyHolder.Value.RemoveChild(flyObjectControl.Node);
            }
        }
    }
}
