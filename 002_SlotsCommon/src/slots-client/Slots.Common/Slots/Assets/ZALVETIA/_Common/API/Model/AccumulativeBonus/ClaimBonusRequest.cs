/*
 * Claim request that names the bonus type by a long id, not by the AccumulativeBonusType enum used
 * elsewhere.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.AccumulativeBonus
{
    public class ClaimBonusRequest
    {
        public long bonusTypeId;
    }
}
