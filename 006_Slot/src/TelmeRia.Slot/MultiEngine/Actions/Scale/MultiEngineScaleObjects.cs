using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.MultiEngine.Actions.Scale
{
    /// <summary>
    /// The nodes that scale with the wins of a slot of several reel engines: each engine's icons holder on the slot scene
    /// (its resource convention's IconsHolderName, formatted with the engine index).
    /// </summary>
    internal static class MultiEngineScaleObjects
    {
        /// <summary>
        /// Finds each engine's icons holder; when an origin shift is given, the holder's origin moves by it (its position
        /// with it, so the holder stays in place) and the holder scales about that point.
        /// </summary>
        public static List<AbstractNode> Find(MachineEnvironment machineEnvironment, Func<AbstractNode, int, Vector2D> getOriginShift = null)
        {
            var environment = (MultiEngineMachineEnvironment)machineEnvironment;
            var objectsToScale = new List<AbstractNode>();
            for (var i = 0; i < environment.EnginesCount; i++)
            {
                var holderName = environment.MultiSlotParams.Params[i].ResourceConvention.IconsHolderName;
                var holder = environment.SlotScene.BfSearch<AbstractNode>(string.Format(holderName, i));
                if (holder != null && getOriginShift != null)
                {
                    var shift = getOriginShift(holder, i);
                    holder.TransformModel.Origin += shift;
                    holder.TransformModel.Position += shift;
                }

                objectsToScale.Add(holder);
            }

            return objectsToScale;
        }
    }
}
