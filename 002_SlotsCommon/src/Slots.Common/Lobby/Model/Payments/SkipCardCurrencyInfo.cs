/*
 * Payment details for a skip-card purchase: the previous cost, a coin amount, and skip-card,
 * collectibles and crafting SKU data.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    using API.Model.SkuData;

    public class SkipCardCurrencyInfo : CurrencyInfoBase
    {
        public double oldCost { get; set; }

        public long Coins { get; set; }

        public SkipMissionCardSkuData SkipMissionCard { get; set; }

        public CollectiblesSkuData Collectibles { get; set; }

        public CraftingSkuData CraftingPackage { get; set; }
    }
}
