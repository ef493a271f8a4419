/*
 * Plain data holder for coins added, a game sub-ID and the current balance.
 */
using InAppPurchases;
using Slots.Common.Payments;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PurchaseSpecificInfo
    {
        public double coinsAdded;
        public int gameSubId;
        public double currentBalance;
    }

}
