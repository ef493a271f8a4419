/*
 * Remembers a bet index and line count per machine id in two separate maps, a current one and a
 * previous one. Each Set method overwrites any existing entry for that id. Both Clear methods
 * touch only the current map, so previous entries survive until they are overwritten.
 */
using System.Collections.Generic;

namespace Slots.Common.Machines
{
    public class MachineBetCache
    {
        private readonly IDictionary<int, LineBetCache> _cache =
            new Dictionary<int, LineBetCache>();

        private readonly IDictionary<int, LineBetCache> _previousCache =
            new Dictionary<int, LineBetCache>();

        public bool ContainsPrevious(int machineId)
        {
            return _previousCache.ContainsKey(machineId);
        }

        public bool TryGetCache(int machineId, out int betIndex, out int lineCount)
        {
            // When the id is missing, TryGetValue yields a default LineBetCache, so both outputs
            // are 0 and the method returns false. Callers must check the result, because a stored
            // entry of 0 and 0 looks the same.
            var result = _cache.TryGetValue(machineId, out var cache);
            betIndex = cache.BetIndex;
            lineCount = cache.LineCount;
            return result;
        }

        public bool TryGetPreviousCache(int machineId, out int betIndex, out int lineCount)
        {
            var result = _previousCache.TryGetValue(machineId, out var cache);
            betIndex = cache.BetIndex;
            lineCount = cache.LineCount;
            return result;
        }

        public void SetCache(int machineId, int betIndex, int lineCount)
        {
            _cache[machineId] = new LineBetCache(betIndex, lineCount);
        }

        public void SetPreviousCache(int machineId, int betIndex, int lineCount)
        {
            _previousCache[machineId] = new LineBetCache(betIndex, lineCount);
        }

        public void Clear(int machineId)
        {
            if (_cache.ContainsKey(machineId))
            {
                _cache.Remove(machineId);
            }
        }

        public void Clear()
        {
            _cache.Clear();
        }
    }

    /// <summary>
    /// Value type pairing a bet index with a line count. Both default and parameterless
    /// construction give 0 and 0.
    /// </summary>
    public struct LineBetCache
    {
        public readonly int BetIndex;
        public readonly int LineCount;

        public LineBetCache(int betIndex = 0, int lineCount = 0)
        {
            BetIndex = betIndex;
            LineCount = lineCount;
        }
    }
}
