/*
 * Watermark settings for this slot; only WatermarkIcons has a default, matching AllJackpotIcons in
 * the icons config, so the other lists and the dictionary stay null unless set.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot275.Config
{
  public class Slot275WatermarkConfig : IWatermarkIconsConfig
  {
    public int MaxWatermarkOnIconAmount { get; set; }
    public int BeforeFlyDelayDuration { get; set; }
    public int TotalWatermarkFeatureLimit { get; set; }
    /// <summary>
    /// No setter or initializer here, so it stays false.
    /// </summary>
    public bool IsShowWatermarksOnSlotStart { get; }
    public IList<int> FlyingWatermarkIcons { get; set; }
    public IList<int> SequentalAnimatedIcons { get; set; }
    public IList<int> ParallelAnimatedIcons { get; set; }
    public Dictionary<int, List<int>> WatermarkIconsMapDictionary { get; set; }

    public IList<int> WatermarkIcons { get; set; } = new List<int> {13, 14, 15, 16};
  }
}
