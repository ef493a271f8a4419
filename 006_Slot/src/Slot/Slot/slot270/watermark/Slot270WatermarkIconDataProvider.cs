/*
 * Feeds the watermark system its icon ids, its start-up visibility flag and the item for each new
 * watermark, all taken from the watermark icons config.
 */
namespace TelmeRia.Slot.Slot.Slot270.Watermark
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Watermarks;
    using TelmeRia.Slot.Slot.Slot270.Configs;
    using Monosyne.Ext.Utils;

    public class Slot270WatermarkIconDataProvider : IWatermarkDataProvider<Slot270WaterItem>,
        IWatermarkInitializeStateProvider
    {
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        public IList<int> WatermarkIcons => _watermarkIconsConfig.WatermarkIcons;

        public bool GetInitialWatermarksState()
        {
            return _watermarkIconsConfig.IsShowWatermarksOnSlotStart;
        }

        public Slot270WatermarkIconDataProvider(IWatermarkIconsConfig watermarkIconsConfig)
        {
            _watermarkIconsConfig = watermarkIconsConfig;
        }

        public Slot270WaterItem CreateInfo(int watermarkIconId)
        {
            // The icon id is not used; each new item gets a random value from RandomUtils.Next,
            // with 1 and the configured maximum as bounds.
            return new Slot270WaterItem(RandomUtils
                .Next(1, _watermarkIconsConfig.MaxWatermarkOnIconAmount));
        }
    }
}
