/*
 * Collect response for the book feature. It adds a free spin mode id, a free spins multiplier and
 * progressive states to the farm collect response.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.Book
{
    public class BookItemCollectResponse : FarmCollectResponse
    {
        public int freeSpinModeId { get; set; }
        public int freeSpinsMultiplier { get; set; }
        public List<ProgressiveState> progressiveStates { get; set; }
    }
}
