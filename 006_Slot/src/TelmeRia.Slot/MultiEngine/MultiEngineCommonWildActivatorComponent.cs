using System.Collections.Generic;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The wild activator component of a slot of several reel engines: its machines make one wild activator per engine
    /// (ProcessEnvironment); the wilds' icon holders are named by the engine's index (MultiEngineResourceNameConvention).
    /// </summary>
    public class MultiEngineCommonWildActivatorComponent : CommonWildActivatorComponent
    {
        public MultiEngineCommonWildActivatorComponent(int slotColumns, IEnumerable<IconDescr> wildIndexes, IDispatcher dispatcher,
            int maxWildsPerReel = 2, List<int> wildReelsIndexes = null, IResourceNameConvention resourceNameConvention = null)
            : base(slotColumns, wildIndexes, dispatcher, maxWildsPerReel, wildReelsIndexes,
                resourceNameConvention ?? new MultiEngineResourceNameConvention())
        {
        }
    }
}
