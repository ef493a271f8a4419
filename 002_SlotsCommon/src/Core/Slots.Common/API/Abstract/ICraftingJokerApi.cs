/*
 * Declares joker calls: fetching info, optionally limited to an album id, and posting the picked
 * items, which returns no data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Crafting.CraftingJoker;

namespace Slots.Common.API.Abstract
{
    public interface ICraftingJokerApi
    {
        Task<CraftingJokerInfoResponse> GetCraftingJokerInfo(long? albumId = null);
        Task PostCraftingJokerPick(IEnumerable<JokerPickedItem> resources);
    }
}
