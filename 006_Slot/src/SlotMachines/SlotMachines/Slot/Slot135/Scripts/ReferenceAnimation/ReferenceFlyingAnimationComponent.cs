/*
 * Connects the slot scene's flying animation object to a reference activator. Initialization puts
 * a movable render node inside the holder container, registers it for per-frame updates and gives
 * the activator the object, the render node and the holder's position as an offset. Start and stop
 * requests are then passed on to the activator until deinitialization.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.ReferenceAnimation;

namespace TelmeRia.Slot.Slot.Slot135.ReferenceAnimation
{
    internal class ReferenceFlyingAnimationComponent : SlotComponent
    {
        private const string FlyingAnimationObjectId = "exp_fly";
        private const string FlyingAnimationContainerId = "exp_fly_holder";

        private readonly IReferenceObjectActivator _activator;
        private ContainerNode _slotScene;
        private AlwaysUpdateNode _tickable;

        public ReferenceFlyingAnimationComponent(IReferenceObjectActivator activator)
        {
            _activator = activator;
        }

        public override void Initialize()
        {
            base.Initialize();

            _tickable = MachineEnvironment.Tickable;
            _slotScene = MachineEnvironment.SlotScene;
            var render = new MovableReferenceRenderNode(MachineEnvironment.Game);
            // The object and its holder are looked up by fixed ids; both must exist in the slot
            // scene.
            var referencedObject = _slotScene.FindById<AbstractNode>(FlyingAnimationObjectId);
            var container = _slotScene.BfSearch<ContainerNode>(FlyingAnimationContainerId);
            // The holder's position is read before the render node is added, and the activator
            // subtracts it from incoming positions.
            var offset = container.TransformModel.Position;
            container.AddChild(render);

            // The same render node is also added under the tickable node, so it is updated every
            // frame.
            _tickable.AddChild(render);
            _activator.Initialize(referencedObject, render, offset);
        }

        public virtual void StartAnimation(Vector2D startPos, Vector2D endPos, int duration)
        {
            _activator.Start(startPos, endPos, duration);
        }

        public virtual void StopAnimation(Vector2D startPos)
        {
            _activator.Stop(startPos);
        }

        public override void Deinitialize()
        {
            _activator.Deinitialize();
            base.Deinitialize();
        }
    }
}
