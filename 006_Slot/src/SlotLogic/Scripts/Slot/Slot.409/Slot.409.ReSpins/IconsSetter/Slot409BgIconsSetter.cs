using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter
{
    internal class Slot409BgIconsSetter
    {
        private readonly Slot409IconsConfig _iconsConfig;

        private readonly IMultiReelEngine _multiReelEngine;

        public Slot409BgIconsSetter(Slot409IconsConfig iconsConfig, IMultiReelEngine multiReelEngine)
        {
            _iconsConfig = iconsConfig;

            _multiReelEngine = multiReelEngine;
        }
        
        public void SetRandomIconsForBg()
        {
            // Only ReelEngines[0] is touched; any other engines in the multi-reel engine keep
            // their icons.
            var reelEngine = _multiReelEngine.ReelEngines[0];
            var drawIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // Visits every reel and line from the engine's internal config, drawing a separate
            // random icon for each position.
            for (var reel = 0; reel < reelEngine.InternalConfig.ReelCount; reel++)
            {
                for (var line = 0; line < reelEngine.InternalConfig.LineCount; line++)
                {
                    var random = _iconsConfig.RegularIcons.RandomElement();
                    reelEngine.GetStopedEntity(reel, line).Set(drawIndex, random);
                }
            }
        }

        public void SetRandomBgIconsForZeroLine()
        {
            var reelEngine = _multiReelEngine.ReelEngines[0];
            var drawIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (var reel = 0; reel < reelEngine.InternalConfig.ReelCount; reel++)
            {
                var random = _iconsConfig.RegularIcons.RandomElement();
                reelEngine.GetStopedEntity(reel, 0).Set(drawIndex, random);
            }
        }
    }
}
