/*
 * Symbol enumerator for slot 205 that can override which symbol comes next on a nudged reel. A
 * caller first records a direction and an extra icon for a reel with SetNudgingDirection. The next
 * SetMappedWinIndex for that reel turns this into one nudged enumeration id paired with the icon
 * and drops the pending direction. GetNext then returns that icon for the matching id, as long as
 * the id is not one of the reel's mapped win indexes. SetNudgingActive(false) or ClearNudgingData
 * discards the data.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot124;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205SymbolEnumerator : SymbolEnumerator, IIconMovingEnumerator
    {
        private readonly Dictionary<int, Tuple<uint, int>> _nudgedEnumerationIds = new Dictionary<int, Tuple<uint, int>>();
        private readonly Dictionary<int, Tuple<int, int>> _nudgingDirections = new Dictionary<int, Tuple<int, int>>();

        public Slot205SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> func) : base(reelCount, lineCount, symbols, func)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // -1 means this id is not mapped on the reel, which is the only case the override
            // applies to.
            var originIndex = Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex);
            if (_nudgedEnumerationIds.ContainsKey(reelIndex) && _nudgedEnumerationIds[reelIndex].Item1 == enumerationIndex && originIndex == -1)
            {
                return _nudgedEnumerationIds[reelIndex].Item2;
            }

            return base.GetNext(reelIndex, enumerationIndex);
        }

        public void SetNudgingActive(int reelIndex, bool isActive)
        {
            if (!isActive)
            {
                _nudgedEnumerationIds.Remove(reelIndex);
                _nudgingDirections.Remove(reelIndex);
            }
        }

        public void ClearNudgingData()
        {
            _nudgedEnumerationIds.Clear();
            _nudgingDirections.Clear();
        }

        public void SetNudgingDirection(int reel, int direction, int extraIcon)
        {
            // Dictionary.Add throws if the reel already has a pending direction, so a direction is
            // set at most once until it is consumed or cleared.
            _nudgingDirections.Add(reel, new Tuple<int, int>(direction, extraIcon));
        }

        public override void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            base.SetMappedWinIndex(reel, line, enumerationId);
            if (_nudgingDirections.ContainsKey(reel))
            {
                var tuple = _nudgingDirections[reel];
                var id = tuple.Item1 == 1
                            ? new Tuple<uint, int>(enumerationId + 1 + (uint) line, tuple.Item2)
                            : new Tuple<uint, int>(enumerationId - 1 - (uint)(LineCount - line - 1), tuple.Item2);
                // Add throws if the reel still holds an earlier nudged id, so data must be cleared
                // between nudges.
                _nudgedEnumerationIds.Add(reel, id);
                _nudgingDirections.Remove(reel);
            }
        }
    }
}
