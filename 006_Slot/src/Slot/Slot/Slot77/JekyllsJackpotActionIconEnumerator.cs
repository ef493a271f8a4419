/*
 * Wraps a base icon enumerator and passes most calls straight through to it. It adds a StackedMap
 * so that a stacked icon running past the visible window can replace the icons the base would
 * return. SetWinTapes and SetMappedWinIndex feed both the base enumerator and the map, so for a
 * given reel they must run before GetNext can find a mapping there. Initial reels are rewritten
 * before the base enumerator receives them.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotActionIconEnumerator : IIconEnumerator
    {
        private readonly IIconEnumerator _baseEnumerator;
        private readonly JekyllsJackpotGraphicsSlotParams _slotParams;
        private readonly StackedMap _stackedMap;

        public JekyllsJackpotActionIconEnumerator(IIconEnumerator baseEnumerator, JekyllsJackpotGraphicsSlotParams slotParams)
        {
            _baseEnumerator = baseEnumerator;
            _slotParams = slotParams;
            _stackedMap = new StackedMap(slotParams);
        }

        public void SetInitialReels(List<List<int>> initialReels)
        {
            for (int i = 0; i < initialReels.Count; i++)
            {
                for (int j = 0; j < initialReels[i].Count; j++)
                {
                    // Each FastCashId cell is overwritten with SimpleWildId in place, so the
                    // caller's list is changed as well as the copy the base enumerator sees.
                    if (initialReels[i][j] == _slotParams.FastCashId)
                    {
                        initialReels[i][j] = _slotParams.SimpleWildId;
                    }
                }
            }
            _baseEnumerator.SetInitialReels(initialReels);
        }

        public void SetSpinedReels(List<List<int>> spinedReels)
        {
            _baseEnumerator.SetSpinedReels(spinedReels);
        }

        public void SetWinIndex(int reel, int line, int winIndex)
        {
            _baseEnumerator.SetWinIndex(reel, line, winIndex);
        }

        public int GetInitial(int reel, uint enumerationId)
        {
            return _baseEnumerator.GetInitial(reel, enumerationId);
        }

        public int GetNext(int reel, uint enumerationId)
        {
            // StackedMap returns -1 when it has no icon for this reel and enumeration id, and only
            // then is the base enumerator consulted.
            int icon = _stackedMap.GetNext(reel, enumerationId);
            return icon < 0 ? _baseEnumerator.GetNext(reel, enumerationId) : icon;
        }

        public void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // The sequence is materialized once so that both receivers read the same array instead
            // of enumerating a lazy sequence twice.
            var tArray = tapes as int[] ?? tapes.ToArray();
            _baseEnumerator.SetWinTapes(reel, tArray);
            _stackedMap.SetWinTapes(reel, tArray);
        }

        public void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            _baseEnumerator.SetMappedWinIndex(reel, line, enumerationId);
            _stackedMap.SetMappedWinIndex(reel, line, enumerationId);
        }
    }
}
