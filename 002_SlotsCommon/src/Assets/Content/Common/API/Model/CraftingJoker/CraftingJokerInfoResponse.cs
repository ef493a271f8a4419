/*
 * Two plain data shapes with no logic. The request holds a string joker id and a long album id.
 * The response holds a balance with total and special counts, plus a sequence of resource items,
 * each flagged special or not.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting.CraftingJoker
{
    public class CraftingJokerInfoRequest
    {
        public string jokerId;
        public long albumId;
    }

    public class CraftingJokerInfoResponse
    {
        public JokerBalance Balance { get; set; }
        /// <summary>
        /// Declared as IEnumerable, so callers get no count or indexer, and the value stays null
        /// until assigned.
        /// </summary>
        public IEnumerable<JokerResourceItem> Resources { get; set; }
    }

    public class JokerBalance
    {
        public int TotalQuantity { get; set; }
        public int SpecialsQuantity { get; set; }
    }

    public class JokerResourceItem
    {
        public int ResourceId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public bool Special { get; set; }
    }
}
