/*
 * Data holder for this slot's icon id groups; Slot356Config.Load produces its instance from the
 * "IconsConfig" JSON key. The string constants are tag names. The three lookup tables relate icon
 * ids to tags, sound ids and multipliers. No list or dictionary here has an initializer, so each
 * stays null until something assigns it.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    public class Slot356IconsConfig
    {
        public const string BgCashIcons = "BgCashIcons";
        public const string RsCashIcons = "RsCashIcons";
        public const string WheelCashIcons = "WheelCashIcons";
        public const string RedScatIcons = "RedScatIcons";
        public const string DoubleRedScatIcons = "DoubleRedScatIcons";
        public const string WhiteScatIcons = "WhiteScatIcons";
        public const string MultiplierIcons = "MultiplierIcons";

        public int ScatterIconId { get; set; }
        /// <summary>
        /// Slot356FakeReelsProvider copies this list into each of its five fake reels, so it must
        /// be set before fake reels are requested.
        /// </summary>
        public IList<int> RegularIconsIds { get; set; }
        /// <summary>
        /// Slot356IconEnumerator and Slot356ReSpinsIconEnumerator replace any of these ids,
        /// whenever one comes out of the reels, with a random sticky or sticky jackpot id.
        /// </summary>
        public IList<int> FakeStickyIconsIds { get; set; }
        public IList<int> StickyIconsIds { get; set; }
        public IList<int> RedScatIconsIds { get; set; }
        public IList<int> DoubleRedScatIconsIds { get; set; }
        public IList<int> StickyIconsIdsWithoutMultiplier { get; set; }
        public IList<int> WhiteScatIconsIds { get; set; }
        public IList<int> BgCashIconsIds { get; set; }
        public IList<int> BgJackpotIconsIds { get; set; }
        public IList<int> RsCashIconsIds { get; set; }
        public IList<int> WheelCashIconsIds { get; set; }
        public IList<int> StickyJackpotIconsIds { get; set; }
        public IList<int> StickyJackpotBgIconsIds { get; set; }
        public IList<int> StickyJackpotRegularRsIconsIds { get; set; }
        public IList<int> StickyJackpotWhiteRsIconsIds { get; set; }
        public List<int> AllStickyIconsIds { get; set; }
        public List<int> SingleRsIconsIds { get; set; }
        public int EmptyIconId { get; set; }
        public int MegaJpBonusIconId { get; set; }
        /// <summary>
        /// These three members are public fields, unlike the properties above.
        /// </summary>
        public IDictionary<int, string> IconsTagBySoundId;
        public IDictionary<string, IList<int>> IconsIdsByTag;
        public IDictionary<int, int> MultiplierByIconId;
    }
}
