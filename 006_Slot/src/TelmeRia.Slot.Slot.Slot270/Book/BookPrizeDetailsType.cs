/*
 * Book prize kinds, each tagged through Monosyne's Value attribute with a string identifier such
 * as COINS_FROM_WEIGHT_TABLE.
 */
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
    public enum BookPrizeDetailsType
    {
        [Value("COINS_FROM_WEIGHT_TABLE")]
        Coins,
        [Value("FREE_SPINS_WITH_PROGRESSIVE")]
        FreeSpins,
        [Value("ADDITIONAL_PICK")]
        PickAgain,
        [Value("REWARD_ALL_NON_COLLECTED")]
        RewardAll,
    }
}
