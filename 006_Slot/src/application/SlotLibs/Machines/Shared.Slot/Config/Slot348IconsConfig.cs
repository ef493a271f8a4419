/*
 * Fixed icon id tables for this slot. They hold id lists by role; single ids for wild, high,
 * re-spin empty, free-spin trigger and the jackpots; a mapping of ids 50 to 53 to re-spin jackpot
 * types; and the bounds of the re-spin cash range.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot348.CashIcons;

namespace TelmeRia.Slot.Slot.Slot348.Config
{
    public class Slot348IconsConfig : ISlot348IconsConfig
    {
        public List<int> StickyIconsIds { get; } = new List<int> { 16 };
        public List<int> LowIconsIds { get; } = new List<int>
        {
            10, 11, 12,
        };

        public List<int> RegularIconsIds { get; } = new List<int>
        {
            5, 6, 7, 8, 9,
            10, 11, 12,
            13, 14,
        };

        public List<int> LandingIconsIds { get; } = new List<int>
        {
            1, 16,
        };

        /// <summary>
        /// Enumerable.Range(18, 16) yields 18 through 33. The re-spin list below yields 38 through
        /// 53, each entry 20 above its regular counterpart, matching the +20 registration in the
        /// cash icons component.
        /// </summary>
        public List<int> CashIconsIds { get; } = Enumerable.Range(18, 16).ToList();
        public List<int> ReSpinCashIconsIds { get; } = Enumerable.Range(38, 16).ToList();

        public int WildIconId { get; } = 2;
        public int HighIconId { get; } = 341;
        public int ReSpinEmptyIconId { get; } = 35;
        public int FreeSpinTriggerIconId = 1;

        public Dictionary<int, Slot348ReSpinIconTypes> IconIdTypeMapping { get; } =
            new Dictionary<int, Slot348ReSpinIconTypes>
            {
                { 50, Slot348ReSpinIconTypes.Mini },
                { 51, Slot348ReSpinIconTypes.Minor },
                { 52, Slot348ReSpinIconTypes.Major },
                { 53, Slot348ReSpinIconTypes.Grand }
            };

        /// <summary>
        /// These bounds span 38 to 49, which is narrower than ReSpinCashIconsIds (ending at 53).
        /// Ids 50 to 53 are the ones mapped to jackpot types above.
        /// </summary>
        public int LowLimitRespinCashIconId { get; } = 38;
        public int HighLimitRespinCashIconId { get; } = 49;


        public int MiniJackpotId { get; } = 30;
        public int MinorJackpotId { get; } = 31;
        public int MajorJackpotId { get; } = 32;

        public List<int> HandleJackpotIds = new List<int>
        {
            30,
            31,
            32
        };
    }
}
