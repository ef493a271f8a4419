/*
 * Computes a start/end id pair for one reel column: it shifts one end inward by the nudge distance
 * and extends the other end outward by IndexCorrection.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot143
{
    internal class ThorRangeHelper
    {
        private const int IndexCorrection = 5;
        
        public Tuple<uint,uint> GetThorRange(int line, uint enumerationId, bool isNudgingReel, int nudgingDirection, int reel)
        {
            var controlId = enumerationId + (uint)line;
            var thorStartId = controlId - (uint)Slot143Constants.FsReelsColumnsHeight[reel] + 1;
            uint startTime;
            uint endTime;
            // A nudge of zero takes the else branch, so the result is (99, 107).
            if (nudgingDirection < 0)
            {
                endTime = controlId - (uint)(nudgingDirection * -1);
                startTime = thorStartId - IndexCorrection;
            }
            else
            {
                startTime = thorStartId + (uint)nudgingDirection;
                endTime = controlId+IndexCorrection;
            }

            return new Tuple<uint, uint>(startTime, endTime);
        }
    }
}
