/*
 * Payment details shared by bomb-strike booster offers: the payment type, a coin amount, and
 * collectibles and crafting SKU data.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    using API.Model.SkuData;

    public class BombStrikeBoosterCurrencyInfoBase : CurrencyInfoBase
    {
        public PaymentType PaymentType { get; set; }

        public long Coins { get; set; }

        public CollectiblesSkuData Collectibles { get; set; }

        public CraftingSkuData Crafting { get; set; }
    }
}
