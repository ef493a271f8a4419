/*
 * Rewrites the stopped symbols in a 3x3 window of every reel engine by setting each entity's
 * drawable-index component to a chosen icon id. The middle line (index 1) always gets the empty
 * icon 48. Every other cell draws at random from a pool tied to its reel: reels 0 and 1 use four
 * ids, and reel 2 uses eight.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using ReelsEngine.Components;
using System;
using System.Collections.Generic;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot363.Icons
{
    public class Slot363FreeSpinsIconReplaceController
    {
        const int EmptyIconId = 48;
        const int EmptyLineId = 1;
        const int EngineSize = 3;

        private readonly IMultiReelEngine _multiReelEngine;
        /// <summary>
        /// Every pool includes EmptyIconId, so top and bottom cells can also come out empty.
        /// </summary>
        private readonly Dictionary<int, List<int>> _icons = new Dictionary<int, List<int>>
        {
            {0, new List<int> { EmptyIconId, 61, 62, 63 }}, 
            {1, new List<int> { EmptyIconId, 61, 62, 63 }},
            {2, new List<int> { EmptyIconId, 55, 56, 57, 58, 61, 62, 63 }}
        };
        private readonly Random _random = new Random();

        public Slot363FreeSpinsIconReplaceController(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void Replace()
        {
            foreach (var reelEngine in _multiReelEngine.ReelEngines)
            {
                var drawableIndex =
                    reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                for (int reel = 0; reel < EngineSize; reel++)
                {
                    for (int line = 0; line < EngineSize; line++)
                    {
                        var symbol = reelEngine.GetStopedEntity(reel, line);
                        var iconId = GetIconId(reel, line);
                        // The null-conditional call skips cells that have no stopped entity.
                        symbol?.Set(drawableIndex, iconId);
                    }
                }
            }
        }

        private int GetIconId(int reel, int line)
        {
            if (line == EmptyLineId) return EmptyIconId;
            return _icons[reel][_random.Next(0, _icons[reel].Count)];
        }
    }
}
