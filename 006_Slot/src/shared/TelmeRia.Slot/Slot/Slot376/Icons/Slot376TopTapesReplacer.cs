/*
 * Rewrites the cells at negative line indices on the first reel engine, replacing any wild or
 * empty icon found there with a random regular icon. It reads and writes each cell's drawable
 * index on the force-stopped entity, so it must run after those entities exist.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot376.Icons;

public class Slot376TopTapesReplacer
{
    /// <summary>
    /// The loop below runs from this value up to but not including 0, so it covers lines -3, -2 and
    /// -1.
    /// </summary>
    private const int TopTapesComponentIndex = -3;
    
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IGraphicsSlotParams _slotParams;
    private readonly Slot376MainConfig _config;

    public Slot376TopTapesReplacer(
        IMultiReelEngine multiReelEngine,
        IGraphicsSlotParams slotParams,
        Slot376MainConfig config)
    {
        _multiReelEngine = multiReelEngine;
        _slotParams = slotParams;
        _config = config;
    }
    
    public void ReplaceTopTapes()
    {
        // Any exception inside, such as one from a null entity, is caught and dropped. Cells
        // already replaced stay replaced, and later ones are left unchanged.
        try
        {
            var reelEngine = _multiReelEngine.ReelEngines[0];

            Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            var unavailableIconsForTopTapes = _config.Icons.WildIcons.Union(_config.Icons.EmptyIconsIds).ToList();

            for (var index = 0; index < _slotParams.ReelCount; index++)
            {
                for (var lineIndex = TopTapesComponentIndex; lineIndex < 0; lineIndex++)
                {
                    var forceStopedEntity = reelEngine.GetForceStopedEntity(index, lineIndex);
                    var iconId = forceStopedEntity.Get<int>(drawableIndex);

                    if (unavailableIconsForTopTapes.Contains(iconId))
                    {
                        forceStopedEntity.Set(drawableIndex, _config.Icons.RegularIcons.RandomElement());
                    }
                }
            }
        }
        catch
        {
            // ignored  
        }
    }
}
