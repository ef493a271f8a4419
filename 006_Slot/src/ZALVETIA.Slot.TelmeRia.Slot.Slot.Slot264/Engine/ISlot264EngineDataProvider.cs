/*
 * Exposes the respin reel engines as a read-only list.
 */
using System.Collections.Generic;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot264.Engine
{
    internal interface ISlot264EngineDataProvider
    {
        IReadOnlyList<ReelEngine> RespinReelEngines { get; }
    }
}
