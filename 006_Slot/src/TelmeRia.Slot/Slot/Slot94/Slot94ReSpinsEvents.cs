/*
 * Message types for Slot94 re-spins: Start and End carry nothing and switch re-spin mode in their
 * listeners, and Restored carries the view reels, one icon list per reel, for rebuilding dancers.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    public class Slot94ReSpinsEvents
    {
        public class Start
        {
            public Start()
            {
            }
        }
        public class End
        {
            public End()
            {
            }
        }
        public class Skip
        {
            public Skip()
            {
            }
        }
        public class Restored
        {
            public List<List<int>> ViewReels { get; }
            public Restored(List<List<int>> viewReels)
            {
                ViewReels = viewReels;
            }
        }
    }

}
