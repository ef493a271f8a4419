/*
 * Swaps and clears substituted icons on the reel engine of the slot's current mode. SubstituteIcon
 * replaces the entity at a stopped reel position with a new icon id. It also updates the drawable
 * index of the force-stopped entity at that position, if there is one. RemoveSubstitutedIcons
 * stops all animations and then deletes every entity carrying the substitute marker.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using Monosyne.Entities;
using ReelsEngine.Components;
using static TelmeRia.Shared.Slot.ReelEngineInfra.Systems.SubstituteSystem;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286SubstituteLogic : ISubstituteLogic
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSwitcher _slotSwitcher;

        public Slot286SubstituteLogic(IMultiReelEngine multiReelEngine, ISlotSwitcher slotSwitcher)
        {
            _multiReelEngine = multiReelEngine;
            _slotSwitcher = slotSwitcher;
        }

        /// <summary>
        /// The index is looked up from the current mode's engine on each access.
        /// </summary>
        private Index DrawableIndex => _multiReelEngine.ReelEngines[SlotMode]
            .EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

        private int SlotMode => _slotSwitcher.CurrentMode;

        public void SubstituteIcon(int reel, int line, int iconId)
        {
            ReelEngine reelEngine = _multiReelEngine.ReelEngines[SlotMode];
            int iconIndex = reelEngine.GetStopedIconIndex(reel, line);
            reelEngine.SubstituteEntity(reel, line, iconIndex, iconId);
            // When there is no force-stopped entity, only the substitution above applies.
            reelEngine.GetForceStopedEntity(reel, line)?.Set(DrawableIndex, iconId);
        }

        public void RemoveSubstitutedIcons()
        {
            ReelEngine reelEngine = _multiReelEngine.ReelEngines[SlotMode];
            reelEngine.StopAllAnimations();
            reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteMarker);
        }
    }
}
