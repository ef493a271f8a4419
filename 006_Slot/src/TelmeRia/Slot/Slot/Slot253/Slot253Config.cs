/*
 * Configuration for the game: icon id groups, the regular and respin engine indices, coin
 * positions, jackpot count and timing values, the landing icon map, the switcher settings and a
 * fixed table of jackpot reel masks. Because the class implements the generic game, landing-icon
 * and cash-icon config interfaces, one instance can be handed to each component that reads one of
 * those views.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;

namespace TelmeRia.Slot.Slot.Slot253
{
    public partial class Slot253Config : ICustomGameConfig, ILandingIconsConfig, ICashIconConfig
    {
        public int EmptyIconId { get; set; }
        public IList<int> RegularIconIds { get; set; }
        public IList<int> BigIconIds { get; set; }
        public IList<int> SmallIconIds { get; set; }
        public IList<int> DoubleIconIds { get; set; }
        public IList<int> CashIconIds { get; set; }
        public int RegularEngineIndex { get; set; }
        public IList<int> RespinEngineIds { get; set; }
        public IList<int> CoinsPositions { get; set; }
        public int JackpotsCount { get; set; }
        public int JackpotsWinDelay { get; set; }
        public int FlyWinDuration { get; set; }
        public int SeparateDuration { get; set; }
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; }
        /// <summary>
        /// Starts as a new instance, so it is not null even when nothing assigns it.
        /// </summary>
        public Slot253SwitcherConfig SwitcherConfig { get; set; } = new Slot253SwitcherConfig();

        /// <summary>
        /// A public field rather than a property, filled with six masks whose ids run from 0 to 5.
        /// Each ReelList holds five flags, one per reel from left to right, with true marking a
        /// covered reel. Ids 0, 1 and 2 cover three adjacent reels (left, middle and right), ids 3
        /// and 4 cover four reels, and id 5 covers all five. Nothing shown ties this table to
        /// JackpotsCount.
        /// </summary>
        public IList<JackpotMask> JackpotMasks = new List<JackpotMask>()
        {
            new JackpotMask()
            {
                JackpotId = 0,
                ReelList = new List<bool>() { true, true, true, false, false },
            },
            new JackpotMask()
            {
                JackpotId = 1,
                ReelList = new List<bool>() { false, true, true, true, false },
            },
            new JackpotMask()
            {
                JackpotId = 2,
                ReelList = new List<bool>() { false, false, true, true, true },
            },
            new JackpotMask()
            {
                JackpotId = 3,
                ReelList = new List<bool>() { true, true, true, true, false },
            },
            new JackpotMask()
            {
                JackpotId = 4,
                ReelList = new List<bool>() { false, true, true, true, true },
            },
            new JackpotMask()
            {
                JackpotId = 5,
                ReelList = new List<bool>() { true, true, true, true, true },
            }
        };
    }
}
