/*
 * Turns an icon id into a landing state name. It finds the config entry whose icon list contains
 * the id and appends that entry's key to the name pattern, so pattern "land_" and key 3 give
 * "land_3".
 */
using TelmeRia.Slot.Slot.Slot270.Configs;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292StickyWatermarkLandingStateProvider : IStickyWatermarkLandingStateProvider
    {
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        private readonly string _namePattern;

        public Slot292StickyWatermarkLandingStateProvider(IWatermarkIconsConfig watermarkIconsConfig, string namePattern)
        {
            _watermarkIconsConfig = watermarkIconsConfig;
            _namePattern = namePattern;
        }

        public string GetLandingState(int iconId)
        {
            // When no entry contains the id, FirstOrDefault returns the default pair and its key
            // is used.
            var targetPair = _watermarkIconsConfig.WatermarkIconsMapDictionary.FirstOrDefault(i => i.Value.Contains(iconId));
            var targetState = _namePattern + targetPair.Key.ToString();
            return targetState;
        }
    }
}
