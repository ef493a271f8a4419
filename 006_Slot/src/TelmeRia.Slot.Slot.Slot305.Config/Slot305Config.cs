/*
 * Holds Slot305's game settings as in-code defaults. Load reads only the scatter anticipation
 * settings from JSON and passes a factory for their default; every other section keeps its
 * initializer values. The switcher maps each slot mode to the reel engine indexes it uses. The
 * regular config names which of those engines are the giant reels for free spins and for respins.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.SlotCommon.Slot252;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot305.Config
{
    internal class Slot305Config : ICustomGameConfig
    {
        public Slot305RegularConfig Regular { get; private set; } = new Slot305RegularConfig();
        public Slot305RespinConfig Respin { get; private set; } = new Slot305RespinConfig();
        public ISlot252SlotSwitcherConfig Switcher { get; private set; } = new Slot305SwitcherConfig();
        public Slot305IconsConfig Icons { get; private set; } = new Slot305IconsConfig();
        public IAnticipationConfig Anticipation { get; private set; } = new Slot290AnticipationConfig();
        public Slot305JackpotConfig Jackpot { get; private set; } = new Slot305JackpotConfig();
        public AnticipationCalculatorConfig ScatterAnticipation { get; private set; }

        public void Load(JObject json)
        {
            // ScatterAnticipation stays null until Load runs. The lambda supplies the default
            // config that ReadObject can fall back to.
            ScatterAnticipation = json.ReadObject("scatterAnticipation", () => GetAnticipationCalculatorConfig());
        }

        private AnticipationCalculatorConfig GetAnticipationCalculatorConfig()
        {
            // By default the icon count is limited to 2..2 and the reel index to 1..3, with the
            // bounds as given to Range.
            return new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(2, 2),
                ReelIndexLimit = new Range(1,3)
            };
        }
    }

    internal class Slot305IconsConfig
    {
        public int ScatterIconId { get; set; } = 1;
        public int GiantScatterIconId { get; set; } = 28;
        public int SmallStickyFrameIconId { get; set; } = 42;
        public int SmallStickyMoonIconId { get; set; } = 43;

        /// <summary>
        /// The regular and big regular ids line up by position, 2 with 44 through 12 with 54.
        /// </summary>
        public IList<int> RegularIconsIds { get; set; } = new List<int>() { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        public IList<int> RegularBigIconsIds { get; set; } = new List<int>() { 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54};
        /// <summary>
        /// Contains the scatter id 1 plus the regular ids 2 to 12.
        /// </summary>
        public IList<int> DimmedIconsIds { get; set; } = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        public IList<int> SmallStickyIconsIds { get; set; } = new List<int>() { 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 };
        public IList<int> SmallStickyJackpotIconsIds { get; set; } = new List<int>() { 23, 24, 25};

        public int BigStickyFrameIconId { get; set; } = 55;
        public int BigStickyMoonIconId { get; set; } = 56;
        /// <summary>
        /// The big sticky ids 29 to 38 and big jackpot ids 39 to 41 sit 16 above the small sticky
        /// ids 13 to 22 and small jackpot ids 23 to 25.
        /// </summary>
        public IList<int> BigStickyIconsIds { get; set; } = new List<int>() { 29, 30, 31, 32, 33, 34, 35, 36, 37, 38 };
        public IList<int> BigStickyJackpotIconsIds { get; set; } = new List<int>() { 39, 40, 41 };
        public int EmptyIconId { get; set; } = 26;
    }

    public class Slot305JackpotConfig
    {
        /// <summary>
        /// Only Grand is set to true; Mini, Minor and Major are false.
        /// </summary>
        public IDictionary<NamedJackpot, bool> JackpotCounting { get; set; } = new Dictionary<NamedJackpot, bool>()
        {
            { NamedJackpot.Mini, false },
            { NamedJackpot.Minor, false },
            { NamedJackpot.Major, false },
            { NamedJackpot.Grand, true },
        };

        public int JackpotDigitsBufferSize { get; set; } = 50;
        public int JackpotShiftDuration { get; set; } = 250;
        public int JackpotCountingDelta { get; set; } = 300;
        public int JackpotUpdateDelay { get; set; } = 500;
        public int DelayBeforeSetMyWinValue { get; set; } = 500;
        public int DelayBeforeStartCounterAfterMyWin { get; set; } = 3300;
        /// <summary>
        /// This is separate from Slot305RegularConfig.WinboxUpdateDelay, though both default to
        /// 1500.
        /// </summary>
        public int WinboxUpdateDelay { get; set; } = 1500;
    }

    internal class Slot305RegularConfig
    {
        /// <summary>
        /// Engine 4 is the first of the free-spin mode's engines [4, 5, 6]. Engine 7 is the first
        /// of the giant-reel respin mode's engines [7..13] in Slot305SwitcherConfig.
        /// </summary>
        public IList<int> FreeSpinsGiantReelEngineIndexes { get; set; } = new List<int>() { 4 };
        public IList<int> ReSpinsGiantReelEngineIndexes { get; set; } = new List<int>() { 7 };
        public int WinboxUpdateDelay { get; set; } = 1500;
        public int ReelStopDelay { get; set; } = 70;
        public int FsCounterUpdateDelay { get; set; } = 500;
    }

    internal class Slot305RespinConfig
    {
        public int RespinCounterUpdateDelay { get; set; } = 500;
        public int RespinRetriggerDelay { get; set; } = 1000;
    }

    internal class Slot305SwitcherConfig : ISlot252SlotSwitcherConfig
    {
        /// <summary>
        /// The keys are the mode numbers returned by the four properties below: regular 0, free
        /// spins 1, respins 2 and giant-reel respins 3.
        /// </summary>
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>()
        {
            { 0, new List<int> { 0 } },
            { 1, new List<int> { 4, 5,6 } },
            { 2, new List<int> { 1, 2, 3 } },
            { 3, new List<int> { 7, 8,9,10,11,12,13 } }
        };

        /// <summary>
        /// Returns the stored list itself, so a caller that modifies it changes the config. A mode
        /// without a key throws KeyNotFoundException.
        /// </summary>
        public IList<int> GetModeEngineIndexes(int mode)
        {
            return SlotModeEngineIndexes[mode];
        }

        public int RegularSlotMode => 0;
        public int FreeSpinSlotMode => 1;
        public int RespinSlotMode => 2;
        public int RespinGiantReelSlotMode => 3;
    }
}
