/*
 * Payment option built directly on CurrencyInfoBase with a coins count and optional treat points,
 * collectibles, joker chest, crafting and scratch card SKU data.
 */
using Slots.Common.API.Model.SkuData;
using Slots.Common.API.Model.ScratchService.DTO;

namespace Slots.Common.Lobby.Model.Payments
{
    public class CraftingBoxCurrencyInfo : CurrencyInfoBase
    {
        public long Coins { get; set; }
        public TreatPointsSkuData TreatPointsData { get; set; }
        public CollectiblesSkuData Collectibles { get; set; }
        public JokerChestSkuData JokerChestData { get; set; }
        public CraftingSkuData CraftingData { get; set; }
        public CraftingJokerBoxSkuData CraftingJokerBoxData { get; set; }
        public ScratchCardSkuData ScratchCardSkuData { get; set; }
    }
}
