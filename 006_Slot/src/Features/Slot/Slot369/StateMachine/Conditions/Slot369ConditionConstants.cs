/*
 * Holds the names under which Slot369ConditionRegistrar registers its conditions and under which
 * the state machine behavior looks them up. Each value comes from nameof, so it equals the field's
 * own name; for example, IS_WHEEL_GAME holds "IS_WHEEL_GAME". Renaming a field therefore changes
 * its key.
 */
namespace TelmeRia.Slot.Slot.Slot369.StateMachine
{
    public class Slot369ConditionConstants
    {
        public static string IS_WHEEL_GAME = nameof(IS_WHEEL_GAME);
        public static string IS_WHEEL_GAME_RECOVERY = nameof(IS_WHEEL_GAME_RECOVERY);
        public static string IS_BARN_BONUS_FEATURE = nameof(IS_BARN_BONUS_FEATURE);
        public static string IS_WIND_MILL_FEATURE = nameof(IS_WIND_MILL_FEATURE);
        public static string IS_HEFTY_HEN_FEATURE = nameof(IS_HEFTY_HEN_FEATURE);
        public static string IS_DEFAULT_FREE_SPINS = nameof(IS_DEFAULT_FREE_SPINS);
        public static string HAS_ANY_FRAMES = nameof(HAS_ANY_FRAMES);
        public static string HAS_ANY_OVERPAY_FRAMES = nameof(HAS_ANY_OVERPAY_FRAMES);
        public static string IS_BASE_GAME_SCATTER = nameof(IS_BASE_GAME_SCATTER);
        public static string IS_FREE_SPINS_RETRIGGER = nameof(IS_FREE_SPINS_RETRIGGER);
        public static string IS_FAST_SPINS = nameof(IS_FAST_SPINS);
        public static string IS_NOT_FAST_SPINS = nameof(IS_NOT_FAST_SPINS);
    }
}
