/*
 * Request body that identifies the bonus to collect by its id and type.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class CollectBonusRequest
    {
        public long bonusId;
        public string bonusType;
    }
}
