/*
 * Flies a progress object for one icon from the scene's fly holder toward a target node, then
 * detaches it. The factory builds the control and the holder node hosts it during the flight. The
 * frame pulse runs the fly action until it completes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot326.Progressive;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression
{
    public class Slot336MaasFlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private const string ShowState = "show_1";

        private readonly ISlot326FlyProgressFactory _flyControlFactory;
        private readonly IFramePulse _pulse;

        /// <summary>
        /// The holder is looked up on first use, so the slot scene only has to exist once a flight
        /// starts. Later calls reuse the same node.
        /// </summary>
        private readonly Lazy<ContainerNode> _flyHolder;

        public Slot336MaasFlyProgressProcessor(ISlot326FlyProgressFactory flyControlFactory,
                                               TelmeRia.Slot.Scene.ISlotSceneProvider slotSceneProvider,
                                               IFramePulse pulse)
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            // Cancellation from any awaited step is swallowed, so callers see a normal completion
            // rather than an exception.
            try
            {
                var originTransformModel = _flyHolder.Value.TransformModel;
                var flyObjectControl =
                    await _flyControlFactory.CreateAsync(icon, originTransformModel, target.TransformModel, token).WithCancellation(token);

                _flyHolder.Value.AddChild(flyObjectControl.Node);

                // Plays the fly toward the target with the show_1 state. The next step waits until
                // this action has finished.
                await _pulse.StartActionSafeAsync(flyObjectControl.GetFlyActionWithState(target, ShowState), token);

                // Detaches the control with the FreeResources mode once the flight ends, so
                // finished controls do not pile up under the holder.
                _flyHolder.Value.RemoveChild(flyObjectControl.Node, Monosyne.Components.ComponentRemoveMode.FreeResources);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }
    }
}
