/*
 * Watermark settings: id lists for watermark, flying, sequentially animated and parallel-animated
 * icons, a per-icon watermark limit, a total feature limit, a pre-flight delay, a show-on-start
 * flag, and a map from int keys to int lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot270.Configs
{
    public interface IWatermarkIconsConfig
    {
        IList<int> WatermarkIcons { get; }
        int MaxWatermarkOnIconAmount { get; }
        int BeforeFlyDelayDuration { get; }
        int TotalWatermarkFeatureLimit { get; }
        bool IsShowWatermarksOnSlotStart { get; }
        IList<int> FlyingWatermarkIcons { get; }
        IList<int> SequentalAnimatedIcons { get; }
        IList<int> ParallelAnimatedIcons { get; }
        Dictionary<int, List<int>> WatermarkIconsMapDictionary { get; }
    }
}
