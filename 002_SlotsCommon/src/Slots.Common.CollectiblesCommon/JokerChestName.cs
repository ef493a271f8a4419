/*
 * Chest names as const strings, which are compiled into the code that uses them.
 */
namespace Slots.Common.CollectiblesCommon
{
    public static class JokerChestName
    {
        public const string JokerChest = "JOKER_CHEST";
        public const string GoldenJokerChest = "GOLDEN_JOKER_CHEST";
    }
}
