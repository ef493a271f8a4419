/*
 * Immutable tooltip data for a crafting box reward, built from a box type string.
 */
using Slots.Common.API.Model.Common;
using Slots.Common.Crafting.Enums;
using Monosyne.Ext;

namespace Slots.Common.Crafting.Models
{
    public class BoxBenefitInfo : IChallengeTooltipInfo
    {
        public BoxBenefitInfo(int id, int rareness, int count, int totalCount, string type, int pageAttributeId = 0)
        {
            Id = id;
            Rareness = rareness;
            Count = count;
            TotalCount = totalCount;
            // Type holds the numeric value parsed from the type string; Name and TypeName keep the
            // raw string.
            Type = (int) type.ParseValuedEnum(CraftingBoxTypes.Basic, true);
            // For example, "Gold" gives the name "Gold BOX".
            Name = type + " BOX";
            TypeName = type;
            PageAttributeId = pageAttributeId;
        }

        public int Id { get; }
        public int Rareness { get; }
        public int Count { get; }
        public int TotalCount { get; }

        public string Name { get; }
        public string TypeName { get; }
        public int PageAttributeId { get; }

        public int Type { get; }
    }
}
