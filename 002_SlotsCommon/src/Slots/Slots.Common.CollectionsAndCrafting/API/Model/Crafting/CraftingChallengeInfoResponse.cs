/*
 * Describes a box: its id, rareness and counts, the resource packages it holds, rarity rule
 * statistics and forced resource statistics. The last two classes share the same two flags,
 * HasSpecials and HasRegulars, but they are separate types, so neither can be assigned to the
 * other.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting
{
    public class BoxInfo
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Rareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
        public string Type { get; set; }
        public IList<BoxResourceInfo> PackageInfo { get; set; }
        public IList<BoxResourceRarityInfo> RarityRuleStatistics { get; set; }
        public ForcedBoxResourceInfo ForcedResourceStatistics { get; set; }
    }

    public class BoxResourceInfo
    {
        public long PackageId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int Rareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
    }

    public class BoxResourceRarityInfo
    {
        public bool HasSpecials { get; set; }
        public bool HasRegulars { get; set; }
    }

    public class ForcedBoxResourceInfo
    {
        public bool HasSpecials { get; set; }
        public bool HasRegulars { get; set; }
    }
}
