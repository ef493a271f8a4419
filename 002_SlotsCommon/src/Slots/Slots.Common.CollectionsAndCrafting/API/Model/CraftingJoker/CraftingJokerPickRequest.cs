/*
 * Lists the picked resources in public fields, each with a resource id, a count and a special
 * flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting.CraftingJoker
{
    public class CraftingJokerPickRequest
    {
        public IEnumerable<JokerPickedItem> resources;
    }

    public class JokerPickedItem
    {
        public int resourceId;
        public int count;
        public bool special;
    }
}
