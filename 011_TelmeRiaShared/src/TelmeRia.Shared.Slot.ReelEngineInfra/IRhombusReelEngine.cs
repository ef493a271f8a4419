/*
 * A reel engine that is also an entity cache provider and updatable, adding per-column heights and
 * an offset calculator for a rhombus layout.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.ReelEngineInfra
{
    public interface IRhombusReelEngine : TelmeRia.Core.IReelEngine, ReelsEngine.IEntityCacheProvider, TelmeRia.Shared.Slot.Common.Environment.IUpdatable
    {
        IReadOnlyList<int> ReelsColumnsHeight { get; }
        IRhombusReelEngineOffsetCalculator OffsetCalculator { get; }
    }
}
