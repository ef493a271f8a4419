using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using Range = TelmeRia.Range;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot242
{
    /// <summary>
    /// Settings of slot 242: the regular game (its engine, the fake icons its reels show while spinning), the respins
    /// with the pigs and the super jackpot, and the chest.
    /// </summary>
    public class Slot242Config : ICustomGameConfig, IJackpotConfig
    {
        // the super jackpot counter's shift and counting step (guesses, as 196's)
        public int JackpotShiftDuration { get; set; } = 250;
        public int JackpotCountingDelta { get; set; } = 100;

        public Slot242RegularConfig Regular { get; set; } = new Slot242RegularConfig();
        public Slot242RespinsConfig Respins { get; set; } = new Slot242RespinsConfig();
        public Slot242ChestConfig Chest { get; set; } = new Slot242ChestConfig();

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.Create(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }

    public class Slot242RegularConfig
    {
        public int RegularEngineIndex { get; set; }
        public int ReelCount { get; set; }
        public int LineCount { get; set; }

        /// <summary>The icons the regular engine shows at random.</summary>
        public IList<int> RegularIconsIds { get; set; } = new List<int>();

        /// <summary>The icon that the reels show as one of <see cref="BankPigIcons"/> while they spin.</summary>
        public int FakeBankPigIconId { get; set; }
        public IList<int> BankPigIcons { get; set; } = new List<int>();

        /// <summary>The icon that the reels show as one of the chest wilds while they spin.</summary>
        public int FakeWildIconId { get; set; }

        /// <summary>The icon whose price is the count of icons that trigger the respins (shown in the jackpot tooltip).</summary>
        public int IconIdWithRespinTriggerCount { get; set; }
        public int JackpotTooltipAutoHideTime { get; set; } = 10000;
    }

    public class Slot242RespinsConfig
    {
        /// <summary>The respin lines: one engine a line, after the regular engine.</summary>
        public int RespinLinesCount { get; set; } = 3;
        public int RespinCounterUpdateDelay { get; set; } = 500;

        public int EmptyIconId { get; set; }
        public IList<int> PlusSpinIconId { get; set; } = new List<int>();

        public IList<int> SuperJackpotProgressiveId { get; set; } = new List<int>();
        public string SuperJackpotWinPopupPath { get; set; }

        /// <summary>The pigs of the respins: their icon ids, and the name of their animations.</summary>
        public Tuple<Range, string> BankPigIcons { get; set; }
        public Tuple<Range, string> CopperPlusSpinPigIcons { get; set; }
        public Tuple<Range, string> CopperPigIcons { get; set; }
        public Tuple<Range, string> RedPigPlusSpinIcons { get; set; }
        public Tuple<Range, string> RedPigIcons { get; set; }
    }

    public class Slot242ChestConfig
    {
        public IList<int> ChestWildIds { get; set; } = new List<int>();
    }
}
