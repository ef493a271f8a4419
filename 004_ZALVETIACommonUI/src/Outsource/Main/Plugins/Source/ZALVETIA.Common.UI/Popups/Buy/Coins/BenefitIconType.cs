/*
 * Lists the benefit icon kinds a buy-coins popup can show, and tags many of them with one or two
 * integers through the MultiLevelIndexes attribute. The attribute's namespace ties these integers
 * to multi-level sorting order. The first integer is the main key, and an optional second integer
 * sets an entry's place among entries that share the first key.
 */
using Slots.Common.Utils.MultiLevelSortingOrder;

namespace ZALVETIA.Common.UserInterface.Popups.Buy.Coins
{
    public enum BenefitIconType
    {
        /// <summary>
        /// ExtraWheels (4), ExtraWater (4, 10) and ExtraMails (4, 20) share the first index 4 and
        /// differ only by their second index. The 10 and 50 groups below follow the same pattern.
        /// </summary>
        [MultiLevelIndexes(4)]
        ExtraWheels,
        [MultiLevelIndexes(4, 10)]
        ExtraWater,
        [MultiLevelIndexes(4, 20)]
        ExtraMails,
        [MultiLevelIndexes(9)]
        CraftingBox,
        [MultiLevelIndexes(10)]
        Chests,
        [MultiLevelIndexes(10, 10)]
        GoldenJokerChest,
        [MultiLevelIndexes(10, 20)]
        JokerChest,
        [MultiLevelIndexes(10, 30)]
        Chest,
        /// <summary>
        /// AlbumLuckyItem has the smallest first index, 1, but it is declared ninth, so its enum
        /// value is 8. The enum's integer values follow declaration order, not the attribute, so
        /// reordering members changes them.
        /// </summary>
        [MultiLevelIndexes(1)]
        AlbumLuckyItem,
        [MultiLevelIndexes(10, 40)]
        PalaceScapesBox,
        [MultiLevelIndexes(11)]
        PromotionWheel,
        [MultiLevelIndexes(12)]
        CraftingJokerBox,
        [MultiLevelIndexes(13)]
        GamePassQuest,
        [MultiLevelIndexes(14)]
        GamePassPet,
        [MultiLevelIndexes(15)]
        PetWashMe,
        [MultiLevelIndexes(16)]
        TreatPoints,
        [MultiLevelIndexes(17)]
        ExtraPicks,
        [MultiLevelIndexes(18)]
        GoldenWheel,
        [MultiLevelIndexes(19)]
        StampCard,

        [MultiLevelIndexes(30)]
        Vault,
        [MultiLevelIndexes(45)]
        LuckyScratch,

        [MultiLevelIndexes(50)]
        Bundles,
        [MultiLevelIndexes(50, 5)]
        ExternalBonusGame,
        [MultiLevelIndexes(50, 10)]
        DoubleCoinsGift,
        [MultiLevelIndexes(50, 20)]
        XpMultiplier,
        [MultiLevelIndexes(50, 30)]
        MegaBonus,
        [MultiLevelIndexes(55)]
        ExpressSuperBonus,
        [MultiLevelIndexes(56)]
        PetAccessory,

        [MultiLevelIndexes(60)]
        StatusPoints,
        [MultiLevelIndexes(70)]
        HyperPower,

        /// <summary>
        /// The three default entries use 1000, 2000 and 3000, far above every other index in this
        /// enum.
        /// </summary>
        [MultiLevelIndexes(1000)]
        Default,
        [MultiLevelIndexes(2000)]
        DefaultChest,
        [MultiLevelIndexes(3000)]
        DefaultBox,
        
        /// <summary>
        /// ProgressiveChest has index 2, yet it is declared after the default entries.
        /// </summary>
        [MultiLevelIndexes(2)]
        ProgressiveChest,
        /// <summary>
        /// From Coins to the end of the enum, no member carries a MultiLevelIndexes attribute.
        /// </summary>
        Coins,
        BoostMode,
        ExtraKeys,
        SwapPass,
        ExtraFeatures,
        BigExtraFeatures,

        PetProgressBoost,
        DigitDashBooster,
        CraftPoints,
        MachineFeature,
        LP,
        ExpressBonus,
        MegaBonus2,
        TripleCoinsGift,
        ScratchCard,
        PalaceGoldies,
        DoubleGoldies,
        PalaceGrayGoldies,
        SnapsBoosters,
        ReelTravelersBooster,
        DoubleCraftingCookingPointsHat,
        CraftingPointsBooster,
        Tokens,
        SkuBox,
        BaseGameSku,
        PetExtraTime,
        StdTiles,
        CoinDozerChips,
        SlotFactoryCrates,
        Gems
    }
}
