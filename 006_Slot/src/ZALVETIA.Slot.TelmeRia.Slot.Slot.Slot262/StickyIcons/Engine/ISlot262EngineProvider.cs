/*
 * Exposes two read-only sets, one regular and one respin. Each set has a list of reel engines and
 * a list of their holder nodes.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.Engine
{
    internal interface ISlot262EngineProvider
    {
        IReadOnlyList<ReelEngine> RegularReelEngines { get; }
        IReadOnlyList<AbstractNode> RegularReelEngineHolders { get; }

        IReadOnlyList<ReelEngine> RespinReelEngines { get; }
        IReadOnlyList<AbstractNode> RespinReelEngineHolders { get; }
    }
}
