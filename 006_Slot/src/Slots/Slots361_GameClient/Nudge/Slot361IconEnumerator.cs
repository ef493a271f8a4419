/*
 * Icon enumerator for reels that can be told to return chosen icons at given enumeration indexes.
 * Each reel has its own index-to-icon map. GetNext serves a mapped icon when one exists and falls
 * back to the default enumeration otherwise, and ClearNudgedWinIndexes empties every map.
 */
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361IconEnumerator : DefaultIconEnumerator, IDynamicNudgingIconEnumerator
    {
        private readonly IDictionary<uint, int>[] _mapping;

        /// <summary>
        /// One empty map per reel; a reel index outside 0..reelCount-1 throws in every method.
        /// </summary>
        public Slot361IconEnumerator(int reelCount, int lineCount) : base(reelCount, lineCount)
        {
            _mapping = new IDictionary<uint, int>[reelCount];

            for (var i = 0; i < reelCount; i++)
            {
                _mapping[i] = new Dictionary<uint, int>();
            }
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (_mapping[reelIndex].ContainsKey(enumerationIndex))
            {
                return _mapping[reelIndex][enumerationIndex];
            }
            else
            {
                return base.GetNext(reelIndex, enumerationIndex);
            }
        }

        public void MapNudgedWinIndex(int reel, uint enumerationId, int iconId)
        {
            // Mapping the same index twice keeps the last icon.
            if (_mapping[reel].ContainsKey(enumerationId))
            {
                _mapping[reel][enumerationId] = iconId;
            }
            else
            {
                _mapping[reel].Add(enumerationId, iconId);
            }
        }

        public void ClearNudgedWinIndexes()
        {
            foreach (var mapping in _mapping)
            {
                mapping.Clear();
            }
        }
    }
}
