/*
 * A request naming one resource by id, and a response describing that resource by key, name,
 * rarity and available count, along with the crafts linked to it. Each linked craft records its
 * completion and lock flags and how many of the resource it uses.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting
{
    public class CraftingResourceCraftsRequest
    {
        public int resourceId;
    }

    public class CraftingResourceCraftsResponse
    {
        public int ResourceId { get; set; }
        public string ResourceKey { get; set; }
        public string ResourceName { get; set; }
        public int ResourceRarity { get; set; }
        public int AvailableCount { get; set; }
        public IList<ResourceCraftItem> ConnectedCrafts { get; set; }
    }

    public class ResourceCraftItem
    {
        public int CraftId { get; set; }
        public string CraftKey { get; set; }
        public string CraftName { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsLocked { get; set; }
        public int ResourceCount { get; set; }
    }
}
