/*
 * Fixed icon id sets for the bonus reel: every id, with cash, multiplier and jackpot subsets, and
 * a win count of 12. Id 38 sits in IconsIds but in none of the subsets.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317BonusReelConfig
    {
        public int IconsCountToWin => 12;
        public IList<int> IconsIds { get; set; } = new List<int>
        {
            28, 29, 30, 31, //coin
            32, 33, 34, //multiplier
            35, 36, 37, //jackpot
            38
        };

        public IList<int> CashIconsIds { get; set; } = new List<int> { 28, 29, 30, 31 };

        public IList<int> MultiplierIconsIds { get; } = new List<int> { 32, 33, 34 };

        public IList<int> JackpotIconsIds { get; set; } = new List<int>
        {
            35, 36, 37
        };

        /// <summary>
        /// Maps jackpot ids 35–37 to 24–26, the same values Slot317IconsConfig lists in
        /// StickyJackpotIconsIds.
        /// </summary>
        public Dictionary<int, int> IconsDictionary { get; set; } = new Dictionary<int, int>
        {
            { 35, 24 },
            { 36, 25 },
            { 37, 26 },
        };
    }
}
