/*
 * Symbol enumerator that lets chosen enumeration indexes on each reel return a fixed icon id
 * instead of the base enumeration. Each reel has its own override dictionary: MapNudgedWinIndex
 * fills it, GetNext consults it first, and ClearNudgedWinIndexes empties the overrides of every
 * reel.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot221;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot290.Icons
{
    public class Slot290SymbolEnumerator : SymbolEnumerator, IDynamicNudgingIconEnumerator
    {
        /// <summary>
        /// Holds one dictionary per reel, indexed by reel number, that maps an enumeration index to
        /// the icon id to return. A reel index outside 0 to reelCount-1 throws.
        /// </summary>
        private readonly IDictionary<uint, int>[] _mapping;

        public Slot290SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols,
            Func<int, int> correctFunction, int[][] symbolReels = null!)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
            _mapping = new IDictionary<uint, int>[reelCount];
            
            for (var i = 0; i < reelCount; i++)
            {
                _mapping[i] = new Dictionary<uint, int>();
            }
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // An override wins over the base result. After MapNudgedWinIndex(2, 5, 7), GetNext(2,
            // 5) returns 7 until the overrides are cleared.
            if (_mapping[reelIndex].ContainsKey(enumerationIndex))
            {
                return _mapping[reelIndex][enumerationIndex];
            }

            return base.GetNext(reelIndex, enumerationIndex);
        }

        public void MapNudgedWinIndex(int reel, uint enumerationId, int iconId)
        {
            // A repeated enumeration id overwrites the earlier icon id, where Add would throw.
            if (_mapping[reel].ContainsKey(enumerationId))
            {
                _mapping[reel][enumerationId] = iconId;
                return;
            }

            _mapping[reel].Add(enumerationId, iconId);
        }

        public void ClearNudgedWinIndexes()
        {
            foreach (var mappingEntry in _mapping)
            {
                mappingEntry.Clear();
            }
        }
    }
}
