/*
 * Currency info for an extra-wheels purchase: wheel count, coins, plus collectibles and crafting
 * SKU data.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
	public class TreasureHuntExtraWheelsCurrencyInfo : CurrencyInfoBase
	{
		public int ExtraWheelAmount { get; set; }
		public long Coins { get; set; }
		public CollectiblesSkuData Collectibles { get; set; }
		public CraftingSkuData Crafting { get; set; }
	}
}
