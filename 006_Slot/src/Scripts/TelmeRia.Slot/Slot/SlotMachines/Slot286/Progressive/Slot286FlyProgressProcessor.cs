/*
 * Runs one icon's flight. It chooses the fly holder for the current layout and has the factory
 * create the control. The control is attached under the holder, its fly action runs on the frame
 * pulse toward the target, and then it is detached.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ICondition _condition4X5Types;
        private readonly ISlot237FlyProgressFactory _flyControlFactory;
        private readonly Lazy<ContainerNode> _flyHolder4X5;
        private readonly Lazy<ContainerNode> _flyHolder6X5;
        private readonly IFramePulse _pulse;

        public Slot286FlyProgressProcessor(IConditionProvider conditionProvider,
            ISlot237FlyProgressFactory flyControlFactory, ISlotSceneProvider slotSceneProvider, IFramePulse pulse)
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            // Holder lookups are deferred until first use and cached afterwards; the interpolated
            // ids resolve to fly_holder_4x5 and fly_holder_6x5.
            _flyHolder4X5 =
                new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>($"fly_{"holder_4x5"}"));
            _flyHolder6X5 =
                new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>($"fly_{"holder_6x5"}"));

            _condition4X5Types = conditionProvider.GetCondition<ICondition>("IsOneOf4x5Types");
        }

        private ContainerNode GetFlyHolder()
        {
            // The condition is checked on every call, so a layout change between flights picks the
            // other holder.
            return _condition4X5Types.IsSatisfied() ? _flyHolder4X5.Value : _flyHolder6X5.Value;
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, System.Threading.CancellationToken token)
        {
            var flyHolder = GetFlyHolder();
            var origin = flyHolder.TransformModel;
            var flyObjectControl = await _flyControlFactory.CreateAsync(icon, origin, target.TransformModel, token);
            flyHolder.AddChild(flyObjectControl.Node);

            try
            {
                await _pulse.StartActionAsync(flyObjectControl.GetFlyAction(target), token);
                // This line is reached only when the flight finished without cancellation or
                // error; for IconFlyObjectControl the call does nothing.
                flyObjectControl.PostEvent("empty");
            }
            finally
            {
                // Detaching in finally keeps cancelled or failed flights from leaving icons
                // attached to the holder.
                flyHolder.RemoveChild(flyObjectControl.Node);
            }
        }
    }
}
