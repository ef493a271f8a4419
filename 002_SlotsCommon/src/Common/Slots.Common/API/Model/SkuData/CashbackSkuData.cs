/*
 * Cashback payload with a multiplier, a duration, a category string and exclusion flags, plus an
 * extension method that compares the category with a CashbackCategoryTypes value.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SkuData
{
    public class CashbackSkuData : IDurationSkuData
    {
        public float Multiplier { get; set; }
        public long Duration { get; set; }
        public string Category { get; set; }
        public bool JackpotExcluded { get; set; }
        public bool BonusExcluded { get; set; }
        public bool FreeSpinsExcluded { get; set; }
    }

    public static class CashbackSkuDataExtension
    {
        public static bool IsCategoryEquals(this CashbackSkuData skuData, CashbackCategoryTypes categoryType)
        {
            // The category is parsed again on every call; a value that fails to parse counts as
            // LoseSpin, so it matches a LoseSpin query.
            var vipCashbackType = skuData.Category.ParseValuedEnum(CashbackCategoryTypes.LoseSpin, true);

            return vipCashbackType == categoryType;
        }
    }
}
