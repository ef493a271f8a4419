/*
 * Lucky item configuration: an id, free and total attempts, the current position, the accumulated
 * stars, and per-card entries that give a star multiplier and the next shuffle cost.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class LuckyItemConfigResponse
    {
        public string Id { get; set; }
        public int FreeAttempts { get; set; }
        public int TotalAttempts { get; set; }
        public int CurrentPosition { get; set; }
        public int CumulatedStars { get; set; }
        public IList<LuckyItemDataResponse> Items { get; set; }

        /// <summary>
        /// Starts Items as an empty list, so a config built without items can still be enumerated.
        /// The public setter can still replace it.
        /// </summary>
        public LuckyItemConfigResponse() => Items = new List<LuckyItemDataResponse>();
    }

    public class LuckyItemDataResponse
    {
        public int CardId { get; set; }
        public double StarsMultiplier { get; set; }
        public long NextShuffleCost { get; set; }
    }
}
