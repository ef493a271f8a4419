/*
 * Payment details for this offer: the payment type plus collectibles, crafting and treat-points
 * SKU data, all freely settable.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    using API.Model.SkuData;

    public class VegasHeistSecretSafeCurrencyInfo : CurrencyInfoBase
    {
        public PaymentType PaymentType { get; set; }

        public CollectiblesSkuData Collectibles { get; set; }

        public CraftingSkuData Crafting { get; set; }

        public TreatPointsSkuData TreatPointsData { get; set; }
    }
}
