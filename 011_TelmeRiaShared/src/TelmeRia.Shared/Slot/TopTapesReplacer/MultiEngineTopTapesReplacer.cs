using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Shared.Slot.TopTapesReplacer
{
    /// <summary>
    /// Puts on the tapes above the view of every reel of every reel engine, in place of each icon that may not stand
    /// there, a random one of the icons that may.
    /// </summary>
    public class MultiEngineTopTapesReplacer : IMultiEngineTopTapesReplacer
    {
        private const int TopTapesComponentIndex = -3;

        private readonly IMultiReelEngine _multiReelEngine;

        public MultiEngineTopTapesReplacer(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void ReplaceTopTapes(List<int> availableIcons)
        {
            foreach (var reelEngine in _multiReelEngine.ReelEngines)
            {
                Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                for (var reelIndex = 0; reelIndex < reelEngine.ReelConfig.ReelCount; reelIndex++)
                {
                    for (var lineIndex = TopTapesComponentIndex; lineIndex < 0; lineIndex++)
                    {
                        var entity = reelEngine.GetForceStopedEntity(reelIndex, lineIndex);

                        if (!availableIcons.Contains(entity.Get<int>(drawableIndex)))
                        {
                            entity.Set(drawableIndex, availableIcons.RandomElement());
                        }
                    }
                }
            }
        }
    }
}
