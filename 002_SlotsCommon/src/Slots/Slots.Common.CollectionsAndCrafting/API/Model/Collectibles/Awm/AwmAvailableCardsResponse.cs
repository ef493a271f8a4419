/*
 * Wraps an indexable list of card ids, which is null until assigned.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class AwmAvailableCardsResponse
    {
        public IList<int> Cards { get; set; }
    }
}
