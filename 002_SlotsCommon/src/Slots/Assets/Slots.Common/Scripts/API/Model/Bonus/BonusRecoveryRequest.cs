/*
 * Request body naming which bonus type to check for recovery.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class BonusRecoveryRequest
    {
        public string bonusType;
    }
}
