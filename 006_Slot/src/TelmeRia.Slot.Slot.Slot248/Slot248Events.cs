/*
 * Message types for slot 248 sent through the event aggregator. Two are awaitable events: one
 * carries a win amount with a free spin count, the other a win amount with a jackpot type name. A
 * third is a plain message listing the reels that got a sock.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Common.Events;

namespace TelmeRia.Slot.Slot.Slot248
{
    public class Slot248Events
    {
        public class RespinsEndEvent : AwaitEvent
        {
            public long WinAmount { get; }
            
            public int FsCount { get; }
            
            public RespinsEndEvent(long winAmount, int fsCount)
            {
                WinAmount = winAmount;
                FsCount = fsCount;
            }
        }
        
        public class JackpotEvent : AwaitEvent
        {
            public long WinAmount { get; }
            
            public string JackpotType { get; }
            
            public JackpotEvent(long winAmount, string jackpotType)
            {
                WinAmount = winAmount;
                JackpotType = jackpotType;
            }
        }
        
        public class SocksOnReels
        {
            /// <summary>
            /// Zero-based reel indices. Slot248IconCorrector lists each one once by applying
            /// Distinct before sending.
            /// </summary>
            public readonly IReadOnlyList<int> Reels;
            
            public SocksOnReels(IReadOnlyList<int> reels)
            {
                Reels = reels;
            }
        }
    }
}
