/*
 * Lists the view positions not held by sticky icons in the current spin response.
 */
using System;
using System.Collections.Generic;

using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public class Slot269RespinLightsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;

        private List<List<int>> ViewReels => _response.Current.ViewReels;

        public Slot269RespinLightsDataProvider(IResponseProvider<SpinResponse> response)
        {
            _response = response;
        }

        public IList<int> GetEmptyPositions()
        {
            var positions = new List<int>();
            for (var reelIndex = 0; reelIndex < ViewReels.Count; reelIndex++)
            {
                for (var positionIndex = 0; positionIndex < ViewReels[reelIndex].Count; positionIndex++)
                {
                    // Positions are numbered row by row. With 5 reels, reel 2 at row 1 gives 1*5+2
                    // = 7.
                    var currentPos = positionIndex * ViewReels.Count + reelIndex;

                    if (_response.Current.StickyIndexes.Contains(currentPos) == false)
                    {
                        positions.Add(positionIndex * ViewReels.Count + reelIndex);
                    }
                }
            }

            // The list is ordered by reel, then row, not by ascending position number.
            return positions;
        }
    }
}
