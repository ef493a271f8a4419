/*
 * Standalone collect result, not an inbox bonus, holding one long amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class OneConnectCollectDto
    {
        public long Amount { get; set; }
    }
}
