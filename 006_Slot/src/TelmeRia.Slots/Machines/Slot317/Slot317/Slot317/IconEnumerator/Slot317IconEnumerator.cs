/*
 * Wraps the default reel icon enumeration so that any icon drawn from the fake sticky list is
 * swapped for a random pick from the sticky and sticky jackpot ids. Those two lists are merged
 * once, in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot317.IconEnumerator {
    
    internal class Slot317IconEnumerator : DefaultIconEnumerator {
        
        private readonly IList<int> _fakeStickyIconsIds;
        
        private readonly IList<int> _stickyIconsIds;
        
        public Slot317IconEnumerator(IList<int> stickyIds, IList<int> stickyJackpotIconsIds, IList<int> fakeStickyIconsIds, int reelCount, int lineCount)
            : base(reelCount, lineCount) {
            _fakeStickyIconsIds = fakeStickyIconsIds;
            _stickyIconsIds = stickyIds.Concat(stickyJackpotIconsIds).ToList();
        }
        
        public override int GetNext(int reelIndex, uint enumerationIndex) {
            int next = base.GetNext(reelIndex, enumerationIndex);
            if (_fakeStickyIconsIds.Contains(next)) {
                // A new random pick is made for each match, so repeated fake icons need not become
                // the same sticky icon.
                return _stickyIconsIds.RandomElement();
            }
            return next;
        }
    }
}
