/*
 * Runs a single coin flight from a reel icon to a target node. It creates the coin through the
 * factory, using the "fly_holder" container's transform as the origin. It attaches the coin to
 * that holder, plays the fly action on the frame pulse, and then detaches and disposes the coin.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ISlot237FlyProgressFactory _flyControlFactory;
        private readonly IFramePulse _pulse;
        private readonly System.Lazy<ContainerNode> _flyHolder;
        
        public Slot237FlyProgressProcessor(ISlot237FlyProgressFactory flyControlFactory, ISlotSceneProvider slotSceneProvider, IFramePulse pulse)
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            // The lookup is deferred until the first flight and then reused, so the slot scene
            // only has to contain "fly_holder" by that time.
            _flyHolder = new System.Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            var holderModel = _flyHolder.Value.TransformModel;
            var flyObject = await _flyControlFactory.CreateAsync(icon, holderModel, target.TransformModel, token);
            // The coin joins the holder only after creation succeeds; if CreateAsync throws,
            // nothing is added or removed.
            _flyHolder.Value.AddChild(flyObject.Node);
            try
            {
                await _pulse.StartActionAsync(flyObject.GetFlyAction(target), token);
                // Sent only when the flight finishes without an exception or cancellation.
                flyObject.PostEvent("empty");
            }
            finally
            {
                // Runs on success, failure or cancellation, so no coin stays in the holder after
                // the call.
                _flyHolder.Value.RemoveChild(flyObject.Node, ComponentRemoveMode.Dispose);
            }
        }
    }
}
