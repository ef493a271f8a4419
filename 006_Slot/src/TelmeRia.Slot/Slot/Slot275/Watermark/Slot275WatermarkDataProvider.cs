/*
 * Supplies watermark data: icon IDs come from the injected config, every info item is the same,
 * and watermarks start enabled.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot275.Watermark;

public class Slot275WatermarkDataProvider : IWatermarkDataProvider<Slot270WaterItem>, IWatermarkInitializeStateProvider
{
    private readonly IWatermarkIconsConfig _watermarkIconsConfig;

    public IList<int> WatermarkIcons => _watermarkIconsConfig.WatermarkIcons;

    public Slot275WatermarkDataProvider(IWatermarkIconsConfig watermarkIconsConfig)
    {
        _watermarkIconsConfig = watermarkIconsConfig;
    }

    public Slot270WaterItem CreateInfo(int watermarkIconId)
    {
        // The icon id is ignored; every call yields an item built with 0.
        return new Slot270WaterItem(0);
    }

    public bool GetInitialWatermarksState()
    {
        // Watermarks are on from the start regardless of config.
        return true;
    }
}
