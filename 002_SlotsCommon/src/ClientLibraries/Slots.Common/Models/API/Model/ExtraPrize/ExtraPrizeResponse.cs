/*
 * Response listing reward items, each with untyped SKU data and a purchased amount.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.ExtraPrize
{
    public class ExtraPrizeResponse
	{
		public IEnumerable<ExtraPrizeItem> Rewards { get; set; }
	}

	public class ExtraPrizeItem
	{
		public object SkuData { get; set; }
		public double PurchasedAmount { get; set; }
	}
}
