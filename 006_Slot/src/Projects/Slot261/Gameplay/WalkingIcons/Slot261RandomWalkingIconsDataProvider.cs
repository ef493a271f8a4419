/*
 * Supplies randomly chosen walking-icon positions. GetData draws reel and line pairs until it has
 * as many distinct cells as SetIconsCount last set, and each cell carries the configured icon id.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.WalkingIcons;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261RandomWalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly int _iconId;
        private readonly int _reelCount;
        private readonly int _lineCount;

        private int _iconsCount;

        public Slot261RandomWalkingIconsDataProvider(int iconId, int reelCount, int lineCount)
        {
            _iconId = iconId;
            _reelCount = reelCount;
            _lineCount = lineCount;
        }

        public void SetIconsCount(int count)
        {
            _iconsCount = count;
        }

        public IList<IconIndex> GetData()
        {
            var indexes = new List<IconIndex>();
            var index = new IconIndex(0, 0, _iconId, true);

            // A count of zero or less yields an empty list. A drawn cell already in the list is
            // redrawn.
            while (indexes.Count < _iconsCount)
            {
                index.Reel = RandomUtils.Next(0, _reelCount);
                index.Line = RandomUtils.Next(0, _lineCount);

                if (indexes.Contains(index))
                {
                    continue;
                }
                
                // A new IconIndex is stored so the entry is independent of the probe that the next
                // pass overwrites.
                var item = new IconIndex(index.Reel, index.Line, index.DrawableIndex, true);
                
                indexes.Add(item);
            }

            return indexes;
        }
    }
}
