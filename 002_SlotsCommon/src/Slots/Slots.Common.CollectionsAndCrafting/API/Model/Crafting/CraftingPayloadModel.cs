/*
 * Payload shapes for crafting events. They cover a reward payload of resource items with package
 * info, a trigger type, ready crafts with a threshold, a ready-to-craft count, joker additions as
 * groups of short resource entries, and three booster models. All of them hold data only, with no
 * checks or conversions.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting
{
    public class CraftingPayloadModel
    {
        public ResourcePayload RewardPayload { get; set; }
        public string TriggerType { get; set; }
        public CraftsReadyClientPayload ReadyCraftsPayload { get; set; }
        public int ReadyToCraftCount { get; set; }
    }

    public class CraftingJokerAddedModel
    {
        public List<AddedResourceItem> AddedResources { get; set; }
    }

    /// <summary>
    /// The activate, update and session-started models carry the same two counts, total and crafted
    /// dishes, as distinct classes, so code can tell those events apart by type.
    /// </summary>
    public class CraftingBoosterActivateReceivedModel
    {
        public int TotalDishes { get; set; }
        public int CraftedDishes { get; set; }
    }

    public class CraftingBoosterUpdateReceivedModel
    {
        public int TotalDishes { get; set; }
        public int CraftedDishes { get; set; }
    }

    public class CraftingBoosterSessionStartedReceivedModel
    {
        public int TotalDishes { get; set; }
        public int CraftedDishes { get; set; }
    }

    public class AddedResourceItem
    {
        public bool IncludeSpecials { get; set; }
        public List<ResourceItemPayloadShort> Resources { get; set; }
    }

    public class ResourceItemPayloadShort
    {
        /// <summary>
        /// Resource_id is a string, while ResourceItemPayload.Id and the other resource ids here
        /// are ints, so matching them needs a conversion.
        /// </summary>
        public string Resource_id { get; set; }
        public int Count { get; set; }
    }

    public class CraftsReadyClientPayload
    {
        public int Threshold { get; set; }
        /// <summary>
        /// A public field, unlike the neighbouring members, which are properties.
        /// </summary>
        public List<CraftReadyInfo> ReadyCrafts;
    }
    
    public class CraftReadyInfo
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsNewReadyToCraft { get; set; }
        public bool IsSpecial { get; set; }
        public long BundleId { get; set; }
    }

    public class ResourcePayload
    {
        public List<ResourceItemPayload> Resources { get; set; }
        public long PackageId { get; set; }
        public string PackageType { get; set; }
        public string PackageName { get; set; }
    }

    public class ResourceItemPayload
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsNew { get; set; }
        public bool IsSpecial { get; set; }
        public int Count { get; set; }
        public int Rarity { get; set; }
    }
}
