/*
 * Game 101 icon ids and icon groups. Some ids share a value: 14 is both the mystery crab and the
 * wild mystery, and 15 is both the sticky wild and the mystery whale.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot101
{
    class Slot101Constants
    {
        public const int DoubloonIcon = 13;
        public const int MysteryCrabIcon = 14;
        public const int WildMysteryIcon = 14;
        public const int StickyWildIcon = 15;
        public const int MysteryWhaleIcon = 15;
        public const int RotationFirstDoubloonIcon = 17;
        public const int RotationSecondDoubloonIcon = 18;
        public const int FreeSpinsWildWhaleIcon = 16;
        public const int FreeSpinsWildStaticIcon = 23;

        /// <summary>
        /// Range(7, 5) gives ids 7 to 11.
        /// </summary>
        public static readonly List<int> LowIcons = Enumerable.Range(7, 5).ToList();
        /// <summary>
        /// Holds the ids 14 and 15.
        /// </summary>
        public static readonly IList<int> MysteryIconIds = new List<int> { MysteryCrabIcon, MysteryWhaleIcon };
    }
}
