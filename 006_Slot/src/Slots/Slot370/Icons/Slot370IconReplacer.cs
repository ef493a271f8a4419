/*
 * Sets the drawable-index component to 1 on the stopped entity at each given position, on the
 * first reel engine only.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace  TelmeRia.Slot.Slot.Slot370.Icons
{
    public class Slot370IconReplacer : ISlot370IconReplacer
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot370IconReplacer(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void ReplaceIcons(List<List<int>> iconPositions)
        {
            var reelEngine = _multiReelEngine.ReelEngines[0];
            var drawProperties = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            foreach (var icon in iconPositions)
            {
                // Each position needs at least two entries, and index 1 is passed first: for
                // example, [2, 4] looks up GetStopedEntity(4, 2).
                var entityAtPos = reelEngine.GetStopedEntity(icon[1], icon[0]);
                entityAtPos.Set(drawProperties, 1);
            }
        }
    }
}
