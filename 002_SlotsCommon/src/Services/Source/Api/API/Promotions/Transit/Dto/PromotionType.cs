/*
 * Names promotion kinds with explicit numbers from 1 to 31. The numbers have gaps, so the count of
 * members is not the highest value.
 */
namespace Slots.Common.API.Model.Promotions
{
    public enum PromotionType
    {
        FreeDoubleXp = 1,
        FreeTripleXp = 2,
        ExpressBonus = 3,
        StatusBoost = 4,
        DoubleStatusPoints = 5,
        TripleStatusPoints = 6,
        DoubleFriendsGifts = 7,
        MegaBonus = 8,
        TenLevelUpBonus = 9,
        DoubleSpinBonus = 10,
        DoubleCoinsBonus = 11,
        DoubleDailyBonus = 12,
        SaleButton = 13,
        SBR = 14,
        MaxBetRush = 15,
        TripleCoinBonus = 16,
        VaultSale = 17,
        DepositBoxMoreCoins = 18,
        DepositBoxDoubleSeed = 19,
        LevelUpBoom = 20,
        /// <summary>
        /// The numbering jumps from 20 to 25. 21–24, 27, 28 and 30 are not named here.
        /// </summary>
        CollectiblesCompleteGroup = 25,
        CollectiblesCompleteAlbum = 26,
        MultiplyStampCardPrize = 29,
        MultiplyMemoryPrize = 31
    }
}
