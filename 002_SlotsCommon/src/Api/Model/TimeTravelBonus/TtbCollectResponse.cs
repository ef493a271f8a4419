/*
 * Collect response combining a time travel event, a list of benefits and a history; TtbHistory has
 * the same two fields as TtbHistoryResponse.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbCollectResponse
    {
        public TimeTravelEvent timeTravelEvent { get; set; }
        public List<TtbBenefit> benefits { get; set; }
        public TtbHistory history { get; set; }
    }

    public class TtbHistory
    {
        public TtbSequenceItemType sequenceType { get; set; }
        public List<TtbHistoryItem> historyItems { get; set; }
    }

    /// <summary>
    /// Event details: id, index, header, description, group, rarity level, wild flag, a long date
    /// value and an image URL.
    /// </summary>
    public class TimeTravelEvent
    {
        public int id { get; set; }
        public int index { get; set; }
        public string header { get; set; }
        public string description { get; set; }
        public TtbGroup group { get; set; }
        public int rarityLevel { get; set; }
        public bool wild { get; set; }
        public long date { get; set; }
        public string imageUrl { get; set; }
    }

    /// <summary>
    /// Group with an integer id and a name typed as TtbEventGroup; reused by events, history items
    /// and benefits.
    /// </summary>
    public class TtbGroup
    {
        public int id { get; set; }
        public TtbEventGroup name { get; set; }
    }

    /// <summary>
    /// Each benefit has a type, a value and a boost value, plus flags reporting a completed gallery
    /// or a completed group.
    /// </summary>
    public class TtbBenefit
    {
        public TtbBenefitType type { get; set; }
        public long value { get; set; }
        public long boostValue { get; set; }
        public bool galleryCompleted { get; set; }
        public TtbGroup groupCompleted { get; set; }
    }
}
