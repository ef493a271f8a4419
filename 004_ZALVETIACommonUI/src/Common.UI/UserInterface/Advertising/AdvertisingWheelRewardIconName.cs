/*
 * Names of reward icons for an advertising wheel, each tied by a Value attribute to a camel-case
 * tag. Most rewards come in pairs, a normal tag and one ending in Big. CouponVault and the four
 * wheel-prefixed tags stand alone.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Advertising
{
    public enum AdvertisingWheelRewardIconName
    {
        [Value("couponVault")]
        CouponVault,
        [Value("doubleFriendsGift")]
        DoubleFriendsGift,
        [Value("doubleFriendsGiftBig")]
        DoubleFriendsGiftBig,
        /// <summary>
        /// The tag spells XP in capitals ("doubleXP") while the member uses DoubleXp. The triple
        /// variants follow the same pattern, but "wheelXp" does not.
        /// </summary>
        [Value("doubleXP")]
        DoubleXp,
        [Value("doubleXPBig")]
        DoubleXpBig,
        [Value("expressLobbyBonus")]
        ExpressLobbyBonus,
        [Value("expressLobbyBonusBig")]
        ExpressLobbyBonusBig,
        [Value("megaLobbyBonus")]
        MegaLobbyBonus,
        [Value("megaLobbyBonusBig")]
        MegaLobbyBonusBig,
        [Value("tripleFriendsGift")]
        TripleFriendsGift,
        [Value("tripleFriendsGiftBig")]
        TripleFriendsGiftBig,
        [Value("tripleXP")]
        TripleXp,
        [Value("tripleXPBig")]
        TripleXpBig,
        [Value("wheelExpressLobbyBonus")]
        WheelExpressLobbyBonus,
        [Value("wheelFriendsGift")]
        WheelFriendsGift,
        [Value("wheelMegaLobbyBonus")]
        WheelMegaLobbyBonus,
        [Value("wheelXp")]
        WheelXp

    }
}
