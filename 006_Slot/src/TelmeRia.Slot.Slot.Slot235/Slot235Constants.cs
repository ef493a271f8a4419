/*
 * Fixed ids for hunters, icons and monster icons, plus lookup tables that are built from those ids
 * when the type is initialized.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235Constants
    {
        public const int WarriorId = 0;
        public const int ElfId = 1;
        public const int MageId = 2;
        public const int DwarfId = 3;
        public const int MonsterId = 4;
        public const int LowIconId = 8;
        /// <summary>
        /// WildIconId has the value 2, the same as MageId, so a single lookup must not mix hunter
        /// ids with icon ids.
        /// </summary>
        public const int WildIconId = 2;

        public const int ElfIconId = 13;
        public const int MageIconId = 14;
        public const int DwarfIconId = 15;
        public const int WarriorIconId = 12;
        public const int WantedIconId = 16;
        public const int SpecialIconId = 17;
        public const int ElvenWildIconId = 27;
        /// <summary>
        /// Range(18, 9) yields nine values, so the monster icon ids run from 18 through 26.
        /// </summary>
        public static readonly IList<int> MonsterIconIds = Enumerable.Range(18, 9).ToList();
        public static readonly IDictionary<int, int> HunterIcons = new Dictionary<int, int>
        {
            { WarriorId, WarriorIconId }, { ElfId, ElfIconId }, { MageId, MageIconId }, { DwarfId, DwarfIconId },
        };

        /// <summary>
        /// The union of hunter icons 12–15 and monster icons 18–26 gives 13 distinct ids. This
        /// works because static fields initialize in textual order, so both source collections
        /// already exist here.
        /// </summary>
        public static readonly List<int> LandingIconsIds = HunterIcons.Values.Union(MonsterIconIds).ToList();
    }
}
