/*
 * An updatable host for several reel engines. It exposes the engines as a read-only collection and
 * raises per-reel and whole-slot events, each tagged with the EngineInfo it came from.
 */
using System;
using System.Collections.ObjectModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Core;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    public interface IMultiReelEngine : TelmeRia.Shared.Slot.Common.Environment.IUpdatable
    {
        /// <summary>
        /// Per-reel events pass the EngineInfo plus an int, while the slot-wide events below pass
        /// the EngineInfo alone.
        /// </summary>
        event Action<EngineInfo, int> ReelStopped;
        event Action<EngineInfo, int> ReelAccelerated;
        event Action<EngineInfo, int> ReelDirectionChanged;
        event Action<EngineInfo> SlotsStopped;
        event Action<EngineInfo> SlotsAccelerated;

        int EnginesCount { get; }
        ReadOnlyCollection<ReelEngine> ReelEngines { get; }
    }
}
