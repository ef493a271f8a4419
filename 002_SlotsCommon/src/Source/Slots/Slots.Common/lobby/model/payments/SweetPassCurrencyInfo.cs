/*
 * Coin currency info extended with a background URL and pet game pass SKU data.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class SweetPassCurrencyInfo : CoinsCurrencyInfo
    {
        public string backgroundUrl { get; set; }
        /// Pet Game Membership 
        public GamePassSkuData PetGamePassSkuData { get; set; }
    }
}
