/*
 * Carries one string field, the bonus type, as a plain data object.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class SpinSuperBonusRequest
    {
        public string bonusType;
    }
}
