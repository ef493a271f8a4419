/*
 * Replaces reel icons in place and clears those replacements again, through the reel engine.
 * SubstituteIcon writes the new id to the substituted entity and to the force-stopped entity at
 * that reel and line. RemoveSubstitutedIcons stops all animations and then deletes every entity
 * that carries the substitute marker.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using ReelsEngine.Components;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Substitute
{
    public class Slot237SubstituteLogic : ISubstituteLogic
    {
        private readonly IReelEngine _reelEngine;
        /// <summary>
        /// The component index is looked up again on every access instead of being cached.
        /// </summary>
        private Index DrawableIndex => _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

        public Slot237SubstituteLogic(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public void SubstituteIcon(int reel, int line, int iconId)
        {
            var stopIconIndex = _reelEngine.GetStopedIconIndex(reel, line);
            // The new icon is substituted over the icon that stopped at this reel and line.
            _reelEngine.SubstituteEntity(reel, line, stopIconIndex, iconId);
            // A force-stopped entity is updated only if one exists at that cell; when there is
            // none, this line does nothing.
            _reelEngine.GetForceStopedEntity(reel, line)?.Set(DrawableIndex, iconId);
        }

        public void RemoveSubstitutedIcons()
        {
            // Animations are stopped before the marked entities are removed.
            _reelEngine.StopAllAnimations();
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
