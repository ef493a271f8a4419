/*
 * Claim result holding the created bonus id and a BonusResponse for the claimed type.
 */
namespace Slots.Common.API.Model.AccumulativeBonus
{
    public class ClaimBonusResponse
    {
        public long CreatedBonusId { get; set; }
        public BonusResponse Bonus { get; set; }
    }
}
