/*
 * Replaces any wild or scatter icon on the first reel engine's line -1 with a random regular icon.
 * For each reel up to the config's reel count, it reads that line's force-stopped entity and its
 * drawable index component, then writes a random regular id in place of a wild or scatter id. Any
 * exception is swallowed, so a failure partway through leaves the earlier reels already replaced.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot370.Configs;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot370.FakeReels
{
    /// <summary>
    /// Puts regular icons on the tape line above the view reels where a wild or a scatter stands
    /// (the wheel processor calls it before the reels are shown again).
    /// </summary>
    public class Slot370TopTapesReplacer
    {
        private const int TopTapesLineIndex = -1;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot370MainConfig _config;

        public Slot370TopTapesReplacer(IMultiReelEngine multiReelEngine, Slot370MainConfig config)
        {
            _multiReelEngine = multiReelEngine;
            _config = config;
        }

        public void ReplaceTopTapes()
        {
            try
            {
                // Only engine 0 is changed.
                var reelEngine = _multiReelEngine.ReelEngines[0];

                Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                // Union gives the distinct ids of both groups; with the defaults, wild {2} and
                // scatter {1} give {2, 1}.
                var unavailableIconsForTopTapes = _config.Icons.WildIcons.Union(_config.Icons.ScatterIcons).ToList();

                // The loop is bounded by the config's ReelCount (5 by default), not by the
                // engine's own reel count.
                for (var index = 0; index < _config.ParamsConfig.ReelCount; index++)
                {
                    var forceStopedEntity = reelEngine.GetForceStopedEntity(index, TopTapesLineIndex);
                    var iconId = forceStopedEntity.Get<int>(drawableIndex);

                    if (unavailableIconsForTopTapes.Contains(iconId))
                    {
                        forceStopedEntity.Set(drawableIndex, _config.Icons.RegularIcons.RandomElement());
                    }
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
