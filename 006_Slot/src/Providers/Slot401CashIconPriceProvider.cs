/*
 * Turns a paytable multiplier into a coin's credit price by scaling the bet manager's current
 * total feature value.
 */
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers
{
    public class Slot401CashIconPriceProvider
    {
        private readonly IBetManagerProvider _betManagerProvider;

        public Slot401CashIconPriceProvider(IBetManagerProvider betManagerProvider)
        {
            _betManagerProvider = betManagerProvider;
        }

        /// <summary>
        /// The product is truncated, not rounded: a total of 150 times a multiplier of 0.75 is
        /// 112.5, returned as 112.
        /// </summary>
        public long CalculatePrice(double multiplier)
        {
            return (long)(_betManagerProvider.BetManager.TotalFeatureValue * multiplier);
        }
    }
}
