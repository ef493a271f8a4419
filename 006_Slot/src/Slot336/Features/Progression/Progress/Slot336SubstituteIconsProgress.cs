/*
 * Replaces progressive icons on the regular slot's reel engine with the empty icon, once they have
 * flown to their chests. It gathers every chest's mapped icons from the view reels, and with none
 * it returns at once without waiting. Otherwise, after the chest config's substitute delay, it
 * takes the regular mode's first engine and substitutes the entity at each icon's reel and line.
 * Where a force-stopped entity exists at that cell, it also sets that entity's drawable component
 * to the empty icon.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;

/// <summary>
/// After the delay before the substitution, the progressive icons that fly to the chests leave the empty icon in their
/// place on the regular slot's reels (substitute entities, which Slot336SubstituteIconsController takes away).
/// </summary>
public class Slot336SubstituteIconsProgress : IProgress<Slot237ProgressData>
{
    private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
    private readonly ISlot336ProgressiveConfig _progressiveConfig;
    private readonly ISlot237ChestConfig _chestConfig;
    private readonly ISlot336SlotConfig _slotConfig;
    private readonly Slot336SwitcherConfig _switcherConfig;
    private readonly IMultiReelEngine _multiReelEngine;

    public Slot336SubstituteIconsProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot336ProgressiveConfig progressiveConfig,
        ISlot237ChestConfig chestConfig, ISlot336SlotConfig slotConfig, Slot336SwitcherConfig switcherConfig, IMultiReelEngine multiReelEngine)
    {
        _accumulators = accumulators;
        _progressiveConfig = progressiveConfig;
        _chestConfig = chestConfig;
        _slotConfig = slotConfig;
        _switcherConfig = switcherConfig;
        _multiReelEngine = multiReelEngine;
    }

    public void SetProgress(Slot237ProgressData data)
    {
    }

    public async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
    {
        var icons = _accumulators.SelectMany(accumulator => data.ViewReels.Find(_progressiveConfig.IconsToChestMapping[accumulator.Index])).ToList();
        // The early return skips the substitute delay on spins without progressive icons.
        if (icons.Count == 0)
        {
            return;
        }

        await Task.Delay(_chestConfig.DelayBeforeSubstitute, token);
        // Always the regular mode's first engine, whichever mode is on screen. With the default
        // switcher config that is engine 0.
        var engine = _multiReelEngine.ReelEngines[_switcherConfig.GetModeEngineIndexes(_switcherConfig.RegularSlotMode).First()];
        // Looked up once, outside the loop, because it is the same for every icon.
        var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
        foreach (var icon in icons)
        {
            // Passes the cell's stopped icon index along with the empty icon id that replaces it.
            engine.SubstituteEntity(icon.Reel, icon.Line, engine.GetStopedIconIndex(icon.Reel, icon.Line), _slotConfig.EmptyIconId);
            // The ?. skips cells that have no force-stopped entity. Where one exists, its drawable
            // is set to the empty icon id too, so it shows the empty icon.
            engine.GetForceStopedEntity(icon.Reel, icon.Line)?.Set(drawableIndex, _slotConfig.EmptyIconId);
        }
    }
}
