/*
 * Describes a chest and how its cards split by type, and pairs a chest with a chest store option.
 * ChestInfo implements IChallengeTooltipInfo and derives one count from its card types.
 * ChestInfoOption is read-only after construction and keeps the two references it is given,
 * without checking them for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Collectibles.ChestStore;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.Collectibles
{
    public class ChestInfo : IChallengeTooltipInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Rareness { get; set; }
        public int PotentialRareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
        public int Type { get; set; }
        public IList<ChestCardType> CardTypes { get; set; }

        /// <summary>
        /// Sums TotalCount over card types whose TypeName exactly equals "PEGASUS", with a
        /// case-sensitive match. A null CardTypes list yields 0 through ??, and no match also sums
        /// to 0. For example, PEGASUS/4, GOLD/2 and PEGASUS/1 give 5.
        /// </summary>
        public int AceCardCount => CardTypes?.Where(c => c.TypeName == "PEGASUS")
                                        .Select(c => c.TotalCount)
                                        .Sum() ?? 0;
    }

    public class ChestCardType
    {
        public string TypeName { get; set; }
        public int Rareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
    }

    public class ChestInfoOption
    {
        public ChestOption ChestOption { get; }
        public ChestInfo ChestInfo { get; }
        
        public ChestInfoOption(ChestOption chestOption, ChestInfo chestInfo)
        {
            ChestOption = chestOption;
            ChestInfo = chestInfo;
        }
    }
}
