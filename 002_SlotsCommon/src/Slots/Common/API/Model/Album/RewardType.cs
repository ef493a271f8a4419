/*
 * Album reward kinds, each tagged with a Value string. Unknown has an empty string and, as the
 * first member, is the zero default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Album {
  public enum RewardType {
    [Value("")]
    Unknown,

    [Value("BOOST")]
    Boost,

    [Value("COINS")]
    Coins,

    [Value("DOUBLE_FRIENDS_GIFT")]
    DoubleFriendsGift,

    [Value("DOUBLE_XP")]
    DoubleXp,

    [Value("EXPRESS_LOBBY_BONUS")]
    ExpressLobbyBonus,

    [Value("QUAD_XP")]
    QuadXp,

    [Value("TRIPLE_XP")]
    TripleXp
  }
}
