/*
 * Wires the static wild animation into the slot scene. ProcessEnvironment finds the icon holder
 * and builds a Slot178StaticReferenceActivator, and StartAnimation and StopAnimation pass
 * positions straight to it. The holder's position becomes the activator's offset, which it
 * subtracts from every position.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Shared;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.ReferenceAnticipators;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne;
    using Monosyne.Scene.V3;

    internal class Slot178StaticReferenceAnimationComponent : EnvironmentComponent
    {
        private const string WildObjectName = "slot/burstWild.object";
        private AlwaysUpdateNode tickable;
        private ContainerNode wildHolder;
        private Slot178StaticReferenceActivator activator;

        public override void ProcessEnvironment()
        {
            // The cast fails if the environment is not a MultiEngineMachineEnvironment. The holder
            // name is a format string from the last engine's parameters, filled in with 0.
            var wildHolderName = ((MultiEngineMachineEnvironment)this.MachineEnvironment).MultiSlotParams.Params.Last().ResourceConvention.IconsHolderName;
            this.wildHolder = this.MachineEnvironment.SlotScene.BfSearch<ContainerNode>(string.Format(wildHolderName, 0));

            this.tickable = this.MachineEnvironment.Tickable;
            // Must follow the holder lookup, since the activator is built on wildHolder.
            this.activator = this.CreateFeatureActivator();
        }

        private Slot178StaticReferenceActivator CreateFeatureActivator()
        {
            var animationConvention = new Slot178StaticReferenceAnimationNameConvention();
            var wild = this.MachineEnvironment.ResourceFactory.Load(WildObjectName);
            var renderNode = new ReferenceAnticipatorsRenderNode(this.MachineEnvironment.Game);
            var scene = this.wildHolder;
            var offset = scene.TransformModel.Position;
            scene.AddChild(renderNode);
            scene.AddChild(wild);
            this.tickable.AddChild(renderNode);

            return new Slot178StaticReferenceActivator(wild, animationConvention, renderNode, offset);
        }

        public void StartAnimation(Vector2D position)
        {
            this.activator.Start(position);
        }

        public void StopAnimation(Vector2D position)
        {
            this.activator.Stop(position);
        }
    }
}
