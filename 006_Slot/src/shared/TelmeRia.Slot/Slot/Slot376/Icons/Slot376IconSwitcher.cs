/*
 * Fills every visible cell of the chosen reel engine with a random regular icon, but leaves
 * unchanged any cell already showing the tall-icon drawable.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot376.Icons;

public class Slot376IconSwitcher
{
    private readonly IMultiReelEngine _reelEngines;
    private readonly Slot376IconsConfig _iconsConfig;

    public Slot376IconSwitcher(IMultiReelEngine reelEngines, Slot376IconsConfig iconsConfig)
    {
        _reelEngines = reelEngines;
        _iconsConfig = iconsConfig;
    }

    public void Switch(int mode)
    {
        // The mode indexes ReelEngines directly, so it must be a valid engine index.
        var reelEngine = _reelEngines.ReelEngines[mode];

        Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

        for (int i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
        {
            for (int j = 0; j < reelEngine.ReelConfig.LineCount; j++)
            {
                var forceStopedEntity = reelEngine.GetForceStopedEntity(i, j);
                // A missing entity counts as drawable 0, so a null cell is only skipped if the
                // tall-icon id is itself 0.
                if ((forceStopedEntity?.Get<int>(drawableIndex) ?? 0) == _iconsConfig.TallIconEngineIndexId) continue;

                reelEngine.ForceSetIconId(i, j, _iconsConfig.RegularIcons.RandomElement());
            }
        }
    }
}
