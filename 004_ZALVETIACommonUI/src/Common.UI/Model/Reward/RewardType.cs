/*
 * Lists reward kinds, each tied by a Value attribute to a text tag that can differ from the member
 * name. Members have no explicit numbers, so each takes its position: Coins is 0 and Gems is 28.
 * Inserting a member mid-list shifts every later value.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Reward
{
    public enum RewardType
    {
        [Value("COINS")]
        Coins,
        [Value("DOUBLE_XP")]
        DoubleXp,
        [Value("TRIPLE_XP")]
        TripleXp,
        [Value("QUAD_XP")]
        QuadXp,
        [Value("BOOST_ME")]
        BoostMe,
        [Value("EXPRESS_BONUS")]
        ExpressBonus,
        [Value("DOUBLE_GIFTS")]
        DoubleGifts,
        [Value("TRIPLE_GIFTS")]
        TripleGifts,
        [Value("CASHBACK")]
        Cashback,
        [Value("CASHBACK_WIZARD")]
        CashbackWizard,
        [Value("MEGA_BONUS")]
        MegaBonus,
        [Value("COLLECTIBLES")]
        Collectibles,
        [Value("JOKER_CHEST")]
        JokerChest,
        /// <summary>
        /// Tag style changes here. The thirteen members above use upper-case underscore tags,
        /// NoReward and Boost keep their own spelling, and most members below use spaced words, so
        /// tags must be matched exactly as written.
        /// </summary>
        [Value("NoReward")]
        NoReward,
        [Value("Boost")]
        Boost,
        [Value("Extra Picks")]
        ExtraPicks,
        [Value("Extra Key")]
        ExtraKey,
        [Value("Extra Water")]
        ExtraWater,
        [Value("Crafting Box")]
        CraftingBox,
        [Value("Upgrade Grand Prize")]
        UpgradeGrandPrize,
        [Value("Guardian Upgraded Prize")]
        GuardianUpgradedPrize,
        /// <summary>
        /// The tag is "Promocode" with a lower-case c, unlike the member name PromoCode.
        /// </summary>
        [Value("Promocode")]
        PromoCode,
        [Value("Craft Points")]
        CraftPoints,
        [Value("Treats Points")]
        TreatPoints,
        [Value("Blast Reward Multiplier")]
        BlastRewardMultiplier,
        [Value("TipJar Coins")]
        TipJarCoins,
        [Value("CoinDozer Chips")]
        CoinDozerChips,
        [Value("SlotFactory Crates")]
        SlotFactoryCrates,
        [Value("Gems")]
        Gems
    }
}
