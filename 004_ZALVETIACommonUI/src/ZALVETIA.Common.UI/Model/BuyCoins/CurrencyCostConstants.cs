/*
 * Fixed counts for currency cost and icon layouts; BoostedCurrencyCostCount is derived from
 * CurrencyCostCount, so 6 gives 12.
 */
namespace ZALVETIA.Common.Model.BuyCoins
{
    public static class CurrencyCostConstants
    {
        public const int CurrencyCostCount = 6;
        public const int BoostedCurrencyCostCount = CurrencyCostCount * 2;
        public const int MaxBenefitIconsCount = 3;
        public const int MaxTooltipIconsCount = 18;
    }
}
