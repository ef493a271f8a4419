/*
 * Tracks, per reel, stacked icons that run past the top or bottom of the visible window, and maps
 * enumeration ids beyond the window to that icon. SetWinTapes clears the reel's map and recomputes
 * each stack's overflow from the visible tape. SetMappedWinIndex, when called for the first or
 * last line, then fills the map with ids stepping away from the given id, and GetNext looks them
 * up. SetWinTapes must therefore come before SetMappedWinIndex for a reel, and each new tape
 * discards that reel's earlier mappings.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class StackedMap
    {
        private readonly DefaultGraphicsSlotParams _slotParams;
        /// <summary>
        /// One StackedInfo per reel for each configured stacked icon, each with its own mutable
        /// overflow counters.
        /// </summary>
        private readonly StackedInfo[][] _stackedInfo;
        /// <summary>
        /// A reel's entry stays null until MapOverstack creates a mapping for it.
        /// </summary>
        private readonly Dictionary<uint, int>[] _stackedMaps;

        public StackedMap(DefaultGraphicsSlotParams slotParams)
        {
            _slotParams = slotParams;
            _stackedInfo = new StackedInfo[slotParams.ReelCount][];
            _stackedMaps = new Dictionary<uint, int>[slotParams.ReelCount];
            // The cast throws InvalidCastException if the params do not implement
            // IStackedIconsSlotParams.
            var sp = (IStackedIconsSlotParams) slotParams;
            for (int i = 0; i < _stackedInfo.Length; i++)
            {
                _stackedInfo[i] = new StackedInfo[sp.StackedIcons.Count];
                for (int j = 0; j < sp.StackedIcons.Count; j++)
                {
                    IconDescr iconDescr = sp.StackedIcons[j];
                    _stackedInfo[i][j] = new StackedInfo(iconDescr.IconIndex, iconDescr.Length);
                }
            }
        }

        public int GetNext(int reel, uint enumerationId)
        {
            int icon;
            return _stackedMaps[reel] != null && _stackedMaps[reel].TryGetValue(enumerationId, out icon)
                ? icon
                : -1;
        }

        public void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            var tArray = tapes as int[] ?? tapes.ToArray();
            _stackedMaps[reel] = null;
            foreach (var si in _stackedInfo[reel])
            {
                si.OutOfTop = 0;
                si.OutOfBottom = 0;
                // If the tape starts with this icon, OutOfTop is how many more are needed to reach
                // MinSize: with MinSize 4 and tape 2,2,5,7 it is 2. An empty tape throws here.
                if (si.IconId == tArray[0])
                {
                    si.OutOfTop = Math.Max(si.MinSize - Count(tArray, si.IconId, true), 0);
                }
                // Same at the bottom; if the whole tape is the icon, Count returns the tape
                // length, so 4 of 4 gives 0.
                if (si.IconId == tArray[tArray.Length - 1])
                {
                   si.OutOfBottom = Math.Max(si.MinSize - Count(tArray, si.IconId, false), 0);
                }
            }
        }

        public void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            // With LineCount 1 both branches run for the same line.
            if (line == 0)
            {
                MapOverstack(reel, enumerationId, true);
            }
            if (line == _slotParams.LineCount - 1)
            {
                MapOverstack(reel, enumerationId, false);
            }
        }

        private void MapOverstack(int reel, uint enumerationId, bool top)
        {
            int count = 0;
            // The assignment inside the predicate records the overflow of the element being
            // tested; because FirstOrDefault stops at the first match, count belongs to the chosen
            // stack, and any later overflowing stacks are ignored.
            var stacked = _stackedInfo[reel].FirstOrDefault(x => (count = top ? x.OutOfTop : x.OutOfBottom) > 0);
            if (stacked != null)
            {
                if (_stackedMaps[reel] == null)
                {
                    _stackedMaps[reel] = new Dictionary<uint, int>(count);
                }

                for (uint i = 1; i <= count; i++)
                {
                    // Top maps ids enumerationId+1 through +count and bottom maps -1 through
                    // -count: for id 10 and count 2 that is 11 and 12, or 9 and 8. Here -i is a
                    // long, and the sum is cast back to uint.
                    var stackedEnumerationId = (uint)(enumerationId + (top ? i : -i));
                    _stackedMaps[reel][stackedEnumerationId] = stacked.IconId;
                }
            }
        }

        /// <summary>
        /// Counts consecutive matches from the start (down true) or from the end, stopping at the
        /// first mismatch.
        /// </summary>
        private static int Count(IList<int> reel, int icon, bool down)
        {
            int count = 0;
            for (var i = 0; i < reel.Count; i++)
            {
                if (reel[down ? i : reel.Count - i - 1] != icon)
                {
                    break;
                }
                count++;
            }
            return count;
        }

        /// <summary>
        /// MinSize is the stack length taken from IconDescr.Length, and the two counters are
        /// overwritten on every SetWinTapes.
        /// </summary>
        private class StackedInfo
        {
            public readonly int IconId;
            public readonly int MinSize;
            public int OutOfTop;
            public int OutOfBottom;

            public StackedInfo(int iconId, int minSize)
            {
                MinSize = minSize;
                IconId = iconId;
            }
        }
    }
}
