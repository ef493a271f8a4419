/*
 * Chooses which icon each reel position shows while reels spin. With no current spin response, it
 * returns random icons from the first fake reel. Otherwise it reads the base enumerator's win
 * tapes and spun reels, then swaps any fake sticky id for a random sticky or sticky jackpot id.
 * The three-argument overload gives line index -1 a random fake icon and ignores any other line
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot356.Enumerator
{
    public class Slot356IconEnumerator : DefaultIconEnumerator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly IList<int> _regularIds;
        private readonly IList<int> _fakeStickyIconsIds;
        private readonly IList<int> _stickyIconsIds;

        /// <summary>
        /// Array.FindIndex also returns -1 when no element matches, so this value doubles as the
        /// "not found" result.
        /// </summary>
        private const int TopTapesComponentIndex = -1;
        
        public Slot356IconEnumerator(
            IResponseProvider<SpinResponse> responseProvider,
            IFakeReelsProvider fakeReelsProvider,
            IList<int> regularIds,
            IList<int> stickyIds,
            IList<int> stickyJackpotIconsIds,
            IList<int> fakeStickyIconsIds,
            int reelCount,
            int lineCount) : base(reelCount, lineCount)
        {
            _responseProvider = responseProvider;
            _fakeReelsProvider = fakeReelsProvider;
            _regularIds = regularIds;
            _fakeStickyIconsIds = fakeStickyIconsIds;
            // Plain sticky ids and sticky jackpot ids are merged into one pool, so a fake sticky
            // id can turn into either kind.
            _stickyIconsIds = stickyIds.Concat(stickyJackpotIconsIds).ToList();
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (_responseProvider.Current == null)
            {
                // Before any response exists, the fake reels stand in for real data;
                // Slot356FakeReelsProvider builds them as five copies of the regular icons.
                return _fakeReelsProvider.GetFakeReels()[0].RandomElement();
            }

            var iconId = GetNextInternal(reelIndex, enumerationIndex);

            return _fakeStickyIconsIds.Contains(iconId) ? _stickyIconsIds.RandomElement() : iconId;
        }

        public virtual int GetNextInternal(int reelIndex, uint enumerationIndex)
        {
            if (spinedReels.Count > 0)
            {
                int winIndex = TopTapesComponentIndex;
                if (mappedWinIndex[reelIndex] != null)
                {
                    // The position right after the first mapped win index gets a regular icon,
                    // picked by enumerationIndex modulo the list's count. With 4 regular ids and
                    // enumerationIndex 10, that is index 2. The list must not be empty, since a
                    // modulo by zero throws DivideByZeroException.
                    if (enumerationIndex == mappedWinIndex[reelIndex][0] + 1u)
                    {
                        var index = (int)(enumerationIndex % (uint)_regularIds.Count);
                        return _regularIds[index];
                    }

                    // Gives the position of enumerationIndex among this reel's mapped indexes, or
                    // -1 when it is not one of them.
                    winIndex = Array.FindIndex(mappedWinIndex[reelIndex],
                        arg => arg == enumerationIndex);
                }

                if (winIndex != TopTapesComponentIndex)
                {
                    return winTapes[reelIndex][winIndex];
                }

                // The spun reel entries are cycled by enumerationIndex and then read at reelIndex.
                // With 3 entries and enumerationIndex 7, entry 1 is used. An entry shorter than
                // reelIndex + 1 falls through to 0.
                var i = (int)(enumerationIndex % (uint)spinedReels.Count);

                if (reelIndex < spinedReels[i].Count)
                {
                    return spinedReels[i][reelIndex];
                }
            }

            // Icon id 0 comes back when there are no spun reels or the chosen entry is too short.
            return 0;
        }

        public int GetNext(int reelIndex, int lineIndex, uint enumerationIndex)
        {
            if (lineIndex == -1)
            {
                return _fakeReelsProvider.GetFakeReels()[0].RandomElement();
            }

            return GetNext(reelIndex, enumerationIndex);
        }
    }
}
