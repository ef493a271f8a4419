using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot242.Sticky;

namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// Respins settings of slot 287: the jackpot progressives and the giant emerald icons.
    /// </summary>
    public class Slot287RespinsConfig
    {
        public int JackpotProgressiveId { get; set; }
        public int SuperJackpotProgressiveId { get; set; }

        public float DelayAfterJackpotWin { get; set; } = 1000;
        public double DelayBeforeRespinsEnd { get; set; } = 1000;

        /// <summary>The giant green emerald icon ids, and the animation they play.</summary>
        public Tuple<IList<int>, string> GiantGreenEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "green");

        /// <summary>The giant black emerald icon ids, and the animation they play.</summary>
        public Tuple<IList<int>, string> GiantBlackEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "black");

        /// <summary>The icons that stick in the respins: bank icons (a price), plus spin icons (one more respin), green
        /// emeralds (collect the bank icons' prices), black emeralds (collect all stuck prices); each with the name of
        /// its sticky object.</summary>
        public Tuple<IList<int>, string> BankIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "bank");
        public Tuple<IList<int>, string> PlusSpinIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "plus_spin");
        public Tuple<IList<int>, string> GreenEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "green");
        public Tuple<IList<int>, string> BlackEmeraldIcons { get; set; } = Tuple.Create<IList<int>, string>(new List<int>(), "black");

        /// <summary>The bank icons among the given stuck icons.</summary>
        public List<Slot242StickedIcon> GetBankPigIcons(IEnumerable<Slot242StickedIcon> icons)
        {
            return icons.Where(x => BankIcons.Item1.Contains(x.Icon.DrawableIndex)).ToList();
        }
    }
}
