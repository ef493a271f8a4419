/*
 * A history list whose entries each pair a long timestamp with a collected card id; the list is
 * null until set.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class CollectedCardTimeStampResponse
    {
        public List<CollectedCardTimeStamp> CollectedCardsHistory { get; set; }
    }

    public class CollectedCardTimeStamp
    {
        public long TimeStamp { get; set; }
        public int CardId { get; set; }
    }
}
