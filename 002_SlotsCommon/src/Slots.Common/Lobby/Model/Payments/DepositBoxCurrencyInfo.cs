/*
 * Property bag extending CurrencyInfoBase with the quantities, discounts, package ids and bonus
 * SKU data attached to a deposit-box purchase; every value is a plain settable property with no
 * checks.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    using API.Model.SkuData;

    public class DepositBoxCurrencyInfo : CurrencyInfoBase
    {
        public double quantity { get; set; }

        /// <summary>
        /// Held separately from quantity; nothing here derives one from the other.
        /// </summary>
        public double quantityWithDiscount { get; set; }

        public double promocodeDiscount { get; set; }

        public double oldCost { get; set; }

        public int collectiblesPackageId { get; set; }

        public long craftingPackageId { get; set; }

        public int extraPicksAmount { get; set; }

        public int skipMissionCardAmount { get; set; }

        public NewExtraPicksSkuData NewExtraPicksSkuData { get; set; }

        public TreatPointsSkuData TreatPointsSkuData { get; set; }

        public CashbackSkuData CashbackSkuData { get; set; }

        public PalaceScapesBoxSkuData PalaceScapesBoxSkuData { get; set; }

        public long SnapsBoostersAmount { get; set; }
    }
}
