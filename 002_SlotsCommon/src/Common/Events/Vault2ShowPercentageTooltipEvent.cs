/*
 * Immutable event carrying a single coin amount.
 */
namespace Slots.Common.Events.Vault2
{
    public class Vault2ShowPercentageTooltipEvent
    {
        public long Coins { get; }

        public Vault2ShowPercentageTooltipEvent(long coins)
        {
            Coins = coins;
        }
    }
}
