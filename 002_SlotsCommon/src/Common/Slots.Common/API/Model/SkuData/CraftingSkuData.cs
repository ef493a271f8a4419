/*
 * Raw crafting payload with a package id and a trigger string, plus a model derived from
 * BoxBenefitInfo that adds a typed CraftingTriggerType.
 */
using Slots.Common.API.Model.Crafting;
using Slots.Common.Crafting.Models;

namespace Slots.Common.API.Model.SkuData
{
    public class CraftingSkuData
    {
        public long PackageId { get; set; }
        public string TriggerType { get; set; }
    }

    public class CraftingSkuModel : BoxBenefitInfo
    {
        public CraftingTriggerType TriggerType { get; set; }
        /// <summary>
        /// Every box field is passed to the base constructor; pageAttributeId is 0 when the caller
        /// leaves it out.
        /// </summary>
        public CraftingSkuModel(int id, int rareness, int count, int totalCount, string type, CraftingTriggerType triggerType, int pageAttributeId = 0) : base(id, rareness, count, totalCount, type, pageAttributeId)
        {
            TriggerType = triggerType;
        }
    }
}
