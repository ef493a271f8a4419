/*
 * Stores the page and the reset timer data, then works out Coins and Cost from the page's first
 * option only. A null page throws when Options is read.
 */
using System;
using System.Linq;
using Slots.Common.Payments.Model;

namespace Slots.Common.Events.Vault2
{
    public class Vault2ShowMaxedOutTooltipEvent
    {
        public PaymentPageLppcModel PaymentPage { get; }
        public bool IsResetTimerEnabled { get; }
        public DateTime ResetEndDate { get; }
        public long Coins { get; }
        public double Cost { get; }

        public Vault2ShowMaxedOutTooltipEvent(PaymentPageLppcModel paymentPage, bool isResetTimerEnabled, DateTime resetEndDate)
        {
            PaymentPage = paymentPage;
            IsResetTimerEnabled = isResetTimerEnabled;
            ResetEndDate = resetEndDate;

            // An empty Options list leaves option null, and the null-conditional chains below then
            // set both Coins and Cost to 0.
            var option = paymentPage.Options.FirstOrDefault();
            // Coins falls back to 0 when GetRewardByType finds no coins reward.
            Coins = option?.BundleRewards.GetRewardByType<API.Model.SkuData.CoinsSkuData>(PaymentsV2.SkuId.Coins)?.Amount ?? 0;
            Cost = option?.CurrencyInfo.cost ?? 0;
        }
    }
}
