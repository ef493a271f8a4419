/*
 * Pairs each advertising wheel reward kind with a string through the Value attribute. The strings
 * differ from the member names: Coins is COIN and DoubleFriendsGift is DOUBLE_FRIEND_GIFT.
 * Renaming a member therefore leaves its string unchanged.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Advertising.Wheel
{
  public enum AdvertisingWheelRewardType
  {
    [Value("")]
    Unknown,
    [Value("COIN")]
    Coins,
    [Value("COIN_JACKPOT")]
    Jackpot,
    [Value("DOUBLE_XP")]
    DoubleXp,
    [Value("TRIPLE_XP")]
    TripleXp,
    [Value("DOUBLE_FRIEND_GIFT")]
    DoubleFriendsGift,
    [Value("TRIPLE_FRIEND_GIFT")]
    TripleFriendsGift,
    [Value("MEGA_LOBBY_BONUS")]
    MegaLobbyBonus,
    [Value("EXPRESS_LOBBY_BONUS")]
    ExpressLobbyBonus,
    [Value("CHEST")]
    Chest,
    [Value("SPECIAL_CHEST")]
    SpecialChest,
    [Value("SPECIAL_COIN")]
    SpecialCoins
  }
}
