/*
 * Bonus as sent by the server. BonusInfo is typed as object, so callers convert it before reading
 * its fields.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class BonusResponse
    {
        public int BonusId { get; set; }
        public string BonusType { get; set; }
        public object BonusInfo { get; set; }
        public long BonusValue { get; set; }
        public long BonusActiveToTs { get; set; }
        public BonusAdditionalData AdditionalData { get; set; }
    }
}
