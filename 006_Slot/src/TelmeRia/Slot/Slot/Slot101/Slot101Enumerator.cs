using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot77;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot101
{
    internal class Slot101Enumerator : ReelsEngine.SymbolEnumerator, ReelsEngine.IIconEnumerator
    {
        private readonly List<int> _stackedIcons;
        private readonly StackedMap _stackedMap;
        private readonly Func<int, int> _correction;
        private readonly uint[] _overstack;
        private readonly IList<int> _mysteryIcons;

        public Slot101Enumerator(int reelCount, int lineCount, List<ReelsEngine.Symbol> symbols, Func<int, int> correctFunction, IList<int> mysteryIcons, Slot101Params slotParams, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
            _stackedMap = new StackedMap(slotParams);
            _correction = correctFunction;
            // Starts at zero for every reel, so before any line-0 mapping every index above 0 is
            // checked against the stacked icons.
            _overstack = new uint[slotParams.ReelCount];

            _stackedIcons = slotParams.StackedIcons.Select(x => x.IconIndex).ToList();
            _mysteryIcons = mysteryIcons ?? new List<int>();
        }

        public override int GetNext(int reel, uint index)
        {
            var nextFromStackedMap = _stackedMap.GetNext(reel, index);
            if (nextFromStackedMap >= 0)
            {
                return nextFromStackedMap;
            }

            var next = base.GetNext(reel, index);
            // Example: with bound 5, if index 6 yields a stacked icon, the correction icon is
            // returned and the bound stays 5; if index 7 then yields icon 9, icon 9 is returned
            // and the bound becomes uint.MaxValue.
            if (_overstack[reel] < index)
            {
                if (_stackedIcons.Contains(next))
                {
                    return _correction(reel);
                }
                _overstack[reel] = uint.MaxValue;
            }
            
            return next;
        }
        
        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // Copied into a list because CheckForMysteryWilds edits it in place, and the same
            // edited list has to reach both the base class and the stacked map.
            var realTapes = tapes.ToList();
            CheckForMysteryWilds(reel, realTapes);
            base.SetWinTapes(reel, realTapes);
            _stackedMap.SetWinTapes(reel, realTapes);
        }
        
        public override void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            if (line == 0)
            {
                _overstack[reel] = enumerationId;
            }
            base.SetMappedWinIndex(reel, line, enumerationId);
            _stackedMap.SetMappedWinIndex(reel, line, enumerationId);
        }

        public override void SetInitialReels(List<List<int>> initialReels)
        {
            for (var r = 0; r < initialReels.Count; r++)
            {
                CheckForMysteryWilds(r, initialReels[r]);
            }

            base.SetInitialReels(initialReels);
        }

        private void CheckForMysteryWilds(int reel, IList<int> icons)
        {
            for (var i = 0; i < icons.Count; i++)
            {
                if (_mysteryIcons.Contains(icons[i]))
                {
                    icons[i] = _correctFunction(reel);
                }
            }
        }
    }
}
