using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The icons render objects of a slot of several reel engines: one icons node per engine, at the slot start of the
    /// engine's icons holder (its name holding the engine's index), put in that holder (MultiIconRenderObjects).
    /// </summary>
    internal class MultiEngineIconRenderObjectComponent : IconRenderObjectComponent
    {
        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment)MachineEnvironment;
            env.MultiIconRenderObjects = CreateForEachEngine(env, convention => convention.IconsHolderName);
        }

        /// <summary>
        /// An icons node for each engine at the slot start of the engine's icons holder, added to the engine's holder
        /// that holderName names.
        /// </summary>
        internal static ReadOnlyCollection<IReelsIconsObject> CreateForEachEngine(MultiEngineMachineEnvironment env,
            Func<IResourceNameConvention, string> holderName)
        {
            var slotParams = env.MultiSlotParams;
            var renderObjects = new List<IReelsIconsObject>(env.EnginesCount);
            for (var engineIndex = 0; engineIndex < env.EnginesCount; engineIndex++)
            {
                var convention = slotParams.Params[engineIndex].ResourceConvention ?? slotParams.ResourceConvention;
                var iconsHolder = env.SlotScene.BfSearch<ContainerNode>(string.Format(convention.IconsHolderName, engineIndex));

                var icons = new IconsNode(env.Game);
                icons.Node.Initialize();
                icons.Node.TransformModel.Position = iconsHolder.BfSearch<AbstractNode>(convention.SlotStartHolderName).TransformModel.Position;

                env.SlotScene.BfSearch<ContainerNode>(string.Format(holderName(convention), engineIndex)).AddChild(icons.Node);
                renderObjects.Add(icons);
            }

            return new ReadOnlyCollection<IReelsIconsObject>(renderObjects);
        }
    }
}
