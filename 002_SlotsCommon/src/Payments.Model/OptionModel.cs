/*
 * Holds the data for one purchase option on a payment page. This includes the old cost, points,
 * the total reward amount, bundle rewards, currency info and SKU multipliers, all as settable
 * properties.
 */
using System.Collections.Generic;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.Payments.Model
{
    public class OptionModel
    {
        public int OptionId { get; set; }

        public double OldCost { get; set; }

        public long SrPoints { get; set; }

        public double TotalRewards { get; set; }

        public SkuRewards BundleRewards { get; set; }

        public CurrencyInfoBase CurrencyInfo { get; set; }

        public IList<SkuMultiplier> SkuMultipliers { get; set; }
    }
}
