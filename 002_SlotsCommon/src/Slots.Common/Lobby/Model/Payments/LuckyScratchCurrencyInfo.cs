/*
 * Payment option on CurrencyInfoBase carrying optional extra-picks data in old and new forms, plus
 * crafting and collectibles SKU data.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class LuckyScratchCurrencyInfo : CurrencyInfoBase
    {
        public ExtraPicksSkuData ExtraPicksData { get; set; }
        public NewExtraPicksSkuData NewExtraPicksSkuData { get; set; }
        public CraftingSkuData CraftingData { get; set; }

        public CollectiblesSkuData CollectiblesSkuData { get; set; }
    }
}
