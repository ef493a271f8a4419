/*
 * Links a jackpot id to per-reel flags that mark which reels must be filled for that jackpot.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Collections.Generic;

    public class JackpotMask
    {
        public int JackpotId;
        public IList<bool> ReelList;
    }
}
