/*
 * History with a sequence type and items, each holding a sequence flag, index, item type, event
 * id, event timestamp, image URL, group and wild flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbHistoryResponse
    {
        public TtbSequenceItemType sequenceType { get; set; }
        public List<TtbHistoryItem> historyItems { get; set; }
    }

    public class TtbHistoryItem
    {
        public bool inSequence { get; set; }
        public int index { get; set; }
        public TtbHistoryItemType itemType { get; set; }
        public int eventId { get; set; }
        public long eventTs { get; set; }
        public string imageUrl { get; set; }
        public TtbGroup group { get; set; }
        public bool wild { get; set; }
    }
}
