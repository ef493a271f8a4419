/*
 * Sets up and drives the flying wild animation. ProcessEnvironment finds the slot_0 node and the
 * fly_holder container, adds the loaded object and a render node to fly_holder, and registers the
 * render node with the tickable node. StartAnimation and StopAnimation shift positions with
 * FixPosition and hand them to a Slot178ReferenceObjectActivator. ProcessEnvironment must run
 * first, because both public methods use the activator it creates.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using TelmeRia.Core;
    using TelmeRia.Core.ReelNetAPI.Model;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.ReferenceAnticipators;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;
    using Slots.Common.API.Model.Machine;

    internal class Slot178ReferenceFliyngAnimationComponent : EnvironmentComponent
    {
        private const string FlyObjectName = "slot/burstWildFly.object";
        /// <summary>
        /// Length of each flight in milliseconds, used as the duration of the render node's move
        /// action.
        /// </summary>
        private const int FlyingDuration = 1000;

        private AlwaysUpdateNode tickable;
        private AbstractNode slotScene;
        private Vector2D slotPosition;
        private Slot178ReferenceObjectActivator activator;
        private Vector2D offset;

        public override void ProcessEnvironment()
        {
            this.tickable = this.MachineEnvironment.Tickable;
            this.slotScene = this.MachineEnvironment.SlotScene;
            var slot0 = this.slotScene.BfSearch<AbstractNode>($"slot_{0}");
            this.slotPosition = slot0.TransformModel.Position;
            this.activator = this.CreateFeatureActivator();
        }

        private Slot178ReferenceObjectActivator CreateFeatureActivator()
        {
            var animationConvention = new AnimationNameConvention();
            var wild = this.MachineEnvironment.ResourceFactory.Load<ContainerNode>(FlyObjectName);
            var renderNode = new Slot178MovableReferenceRenderNode(this.MachineEnvironment.Game);
            var scene = this.slotScene.BfSearch<ContainerNode>("fly_holder");
            // fly_holder's own position is kept so that FixPosition can subtract it.
            this.offset = scene.TransformModel.Position;
            scene.AddChild(renderNode);
            scene.AddChild(wild);
            this.tickable.AddChild(renderNode);

            return new Slot178ReferenceObjectActivator(wild, animationConvention, renderNode);
        }

        public void StartAnimation(Vector2D startPosition, Vector2D endPosition, float angle)
        {
            this.activator.Start(this.FixPosition(startPosition), this.FixPosition(endPosition), FlyingDuration, angle);
        }

        public void StopAnimation(Vector2D startPosition, Vector2D endPosition)
        {
            this.activator.Stop(this.FixPosition(startPosition), this.FixPosition(endPosition));
        }

        /// <summary>
        /// Adds slot_0's position and subtracts fly_holder's. For example, slot (100,50), holder
        /// (20,10) and input (5,5) give (85,45). Start and Stop use the same shift, so their end
        /// positions still match inside the activator.
        /// </summary>
        private Vector2D FixPosition(Vector2D position)
        {
            return new Vector2D(
                this.slotPosition.X + position.X - this.offset.X,
                this.slotPosition.Y + position.Y - this.offset.Y);
        }
    }
}
