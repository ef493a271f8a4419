/*
 * Shared string constants, kept in one place so callers reference a single definition instead of
 * repeating literals. Being const, each value is copied into every assembly that uses it, so a
 * changed value takes effect only after those assemblies are rebuilt.
 */
namespace TelmeRia
{
    public static class BonusGameConstants
    {
        public const string Restore = "IS_BONUS_GAME_RESTORED";
        public const string RoomNumber = "NUMBER_OF_ROOM";
        /// <summary>
        /// The string value, not the member name, is what gets used: Multiplayers holds MULTIPLIERS
        /// and RestoredBonusValues below holds BONUS_ROUND.
        /// </summary>
        public const string Multiplayers = "MULTIPLIERS";
        public const string LastRound = "LAST_ROUND";
        public const string OpenState = "OPEN";
        public const string RestoredKeyPosition = "RESTORE_KEYPOSITION";
        public const string RestoredIcons = "RESTORE_ICONS";
        public const string RestoredChoices = "RESTORE_CHOISES";
        public const string RestoredBonusValues = "BONUS_ROUND";
        public const string NewLevelChoise = "USER_CHOISE_IN_NEW_LEWEL";
        public const string AdditionalItems = "ADDITIONAL_ITEMS";
        public const string KeyPosition = "KEYPOSITION";
        public const string Fails = "FAILS";
        public const string StateItems = "STATE_ITEMS";
        public const string RandomIndexKey = "RANDOM_INDEX";
        public const string PrizeTypes = "PRIZE_TYPES";
        public const string KeysCounter = "KEYS_COUNTER";
        public const string Fired = "FIREID";
        public const string ProgressivePrizePool = "PROGRESSIVE_PRIZE_POOL";
        public const string ItemColor = "ITEM_COLOR";
    }
}
