/*
 * Coin currency info with a background URL and collectibles SKU data.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
	public class TreatPointsCurrencyInfo : CoinsCurrencyInfo
	{
		public string backgroundUrl { get; set; }
		public CollectiblesSkuData Collectibles { get; set; }
	}
}
