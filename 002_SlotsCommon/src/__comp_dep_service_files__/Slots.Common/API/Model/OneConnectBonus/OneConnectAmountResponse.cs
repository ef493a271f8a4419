/*
 * Carries a single bonus amount as a long.
 */
namespace Slots.Common.API.Model.OneConnectBonus
{
    public class OneConnectAmountResponse
    {
        public long BonusAmount { get; set; }
    }
}
