/*
 * Swaps full-wild reels between response data and reel-engine display. ReplaceWildReels writes 0
 * into every row of those reels in the first sub-view of the response holder. RestoreWildIcons
 * substitutes the wild icon into each cell of those reels on reel engine 0, then stops all
 * animations and removes entities carrying the substitute marker. Both find the reels through the
 * data provider, which reads the current spin response rather than the sub-view that
 * ReplaceWildReels overwrites.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276WildReplaceIconController
{
    private readonly IMultiEngineResponseHolder _responseHolder;
    private readonly Slot276WildReelDataProvider _dataProvider;
    private readonly IMultiReelEngine _slotEngines;
    private readonly ISlot276RegularConfig _config;

    public Slot276WildReplaceIconController(
        IMultiEngineResponseHolder responseHolder,
        Slot276WildReelDataProvider dataProvider,
        IMultiReelEngine slotEngines,
        ISlot276RegularConfig config)
    {
        _responseHolder = responseHolder;
        _dataProvider = dataProvider;
        _slotEngines = slotEngines;
        _config = config;
    }

    public void ReplaceWildReels()
    {
        var wildReels = _dataProvider.GetWildReels();
        foreach (var reel in wildReels)
        {
            // Rows run 0 to LineCount - 1; only sub-view 0 is touched.
            for (var j = 0; j < _config.LineCount; j++)
            {
                _responseHolder.SubViewReels[0][reel][j] = 0;
            }
        }
    }

    public void RestoreWildIcons()
    {
        var wildReels = _dataProvider.GetWildReels();
        foreach (var reel in wildReels)
        {
            for (var j = 0; j < _config.LineCount; j++)
            {
                // One icon per cell of the reel, each carrying the configured wild icon id.
                var icon = new ReplaceableIcon(reel, j, _config.WildIcon, _config.ReelCount);
                SubstituteIcon(icon);
            }
        }

        // Runs once after all cells are substituted, not per cell.
        RemoveSubstitutedIcons();
    }
    
    /// <summary>
    /// Substitutes the cell's entity at its current icon index with the new icon id, then sets the
    /// stopped entity's drawable component to that id too; if no stopped entity exists the set is
    /// skipped. Engine 0 unless told otherwise.
    /// </summary>
    private void SubstituteIcon(ReplaceableIcon substitutedIcon, int engineId = 0)
    {
        var reelEngine = _slotEngines.ReelEngines[engineId];
        var stopedEntity = reelEngine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
        var currentIconIndex = reelEngine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);

        reelEngine.SubstituteEntity(substitutedIcon.ReelId, substitutedIcon.LineId, currentIconIndex, substitutedIcon.IconId);

        var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

        stopedEntity?.Set(drawableIndex, substitutedIcon.IconId);
    }

    /// <summary>
    /// Stops every animation on the engine before removing the entities marked with
    /// SubstituteSystem.SubstituteMarker.
    /// </summary>
    private void RemoveSubstitutedIcons(int engineId = 0)
    {
        var reelEngine = _slotEngines.ReelEngines[engineId];

        reelEngine.StopAllAnimations();
        reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
    }
}
