/*
 * Repaints the force-stopped entities of the regular engine with base-game icons. SetBaseGameIcons
 * takes the first engine index mapped to the regular mode. For each reel and line of that engine,
 * it writes an icon id into the entity's drawable-index component. The id is a random regular
 * icon, or the current view-reel icon when the random pick is 0.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot414.Configs;
using Monosyne.Ext.Utils;
using System.Linq;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot414.Icons
{
    public class Slot414IconsReplacer : ISlot414IconsReplacer
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot367IconsConfig _iconsConfig;
        private readonly Slot414SwitcherConfig _switcherConfig;

        public Slot414IconsReplacer(
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider, 
            Slot367IconsConfig iconsConfig,
            Slot414SwitcherConfig switcherConfig
        ) {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
        }

        public void SetBaseGameIcons()
        {
            var config = _switcherConfig;
            // First throws InvalidOperationException if the config maps no engine index to the
            // regular mode.
            var engineIndex = config.GetModeEngineIndexes(config.RegularEngineIndex);
            var engine = _multiReelEngine.ReelEngines[
                engineIndex.First()
            ];
            SetBaseGameIconsForEngine(engine);
        }

        private void SetBaseGameIconsForEngine(IReelEngine engine)
        {
            var reelCount = engine.ReelConfig.ReelCount;
            var lineCount = engine.ReelConfig.LineCount;
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            for (int reel = 0; reel < reelCount; ++reel)
            {
                for (int line = 0; line < lineCount; line++)
                {
                    var fl = IsFirstLineShifted(engine) ? 1 : 0;
                    // A missing entity yields null, and that cell is left unchanged.
                    engine
                        .GetForceStopedEntity(reel, line + fl)?
                        .Set(drawableIndex, GetReplacedIcon(reel, line));
                }
            }
        }

        private int GetReplacedIcon(int reel, int line)
        {
            // Indexed with the engine's reel and line counts, so the view reels must cover at
            // least that range.
            var replacedIconId = _responseProvider.Current.ViewReels[reel][line];
            var regularIcon = RandomUtils.RandomElement(_iconsConfig.RegularIcons);
            if (regularIcon == 0)
            {
                return replacedIconId;
            }
            return regularIcon;
        }
        private bool IsFirstLineShifted(IReelEngine engine)
        {
            return !engine.EntityCache.TryGet(0, -1, out _);
        }
    }
}
