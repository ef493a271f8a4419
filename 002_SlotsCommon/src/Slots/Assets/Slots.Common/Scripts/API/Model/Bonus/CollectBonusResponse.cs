/*
 * Result of collecting a bonus: the new balance, typed BonusInfo, bonus value, operation status
 * and whether a re-spin is available.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class CollectBonusResponse
    {
        public long Balance { get; set; }
        public int BonusId { get; set; }
        public string BonusType { get; set; }
        public BonusInfo BonusInfo { get; set; }
        public long BonusValue { get; set; }
        /// <summary>
        /// Plain text; CollectBonusStatusConstants holds the value for success.
        /// </summary>
        public string BonusOperationStatus { get; set; }
        public bool ReSpinAvailable { get; set; }
    }
}
