/*
 * Chest type codes as const ints, which are compiled into the code that uses them, so changing one
 * needs a rebuild of its users.
 */
namespace Slots.Common.CollectiblesCommon
{
    public static class JokerChestType
    {
        public const int Default = 0;
        public const int JokerChest = 25;
        public const int GoldenJokerChest = 50;
    }
}
