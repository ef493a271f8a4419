using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// Respins settings of slot 287: the jackpot progressives and the giant emerald icons.
    /// </summary>
    public class Slot287RespinsConfig
    {
        public int JackpotProgressiveId { get; set; }
        public int SuperJackpotProgressiveId { get; set; }

        public double DelayAfterJackpotWin { get; set; } = 1000;
        public double DelayBeforeRespinsEnd { get; set; } = 1000;

        /// <summary>The giant green emerald icon ids, and the animation they play.</summary>
        public Tuple<IList<int>, string> GiantGreenEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "green");

        /// <summary>The giant black emerald icon ids, and the animation they play.</summary>
        public Tuple<IList<int>, string> GiantBlackEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "black");
    }
}
