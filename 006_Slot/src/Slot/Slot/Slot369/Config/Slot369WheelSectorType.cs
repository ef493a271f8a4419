/*
 * Defines the string names for wheel outcomes: four jackpot tiers and three features. Each value
 * equals its field name. The wheel config uses them as sector feature types and as jackpot mapping
 * keys.
 */
namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369WheelSectorType
    {
        public static string MINI_JACKPOT = "MINI_JACKPOT";
        public static string MINOR_JACKPOT = "MINOR_JACKPOT";
        public static string MAJOR_JACKPOT = "MAJOR_JACKPOT";
        public static string MEGA_SOCIAL_JACKPOT = "MEGA_SOCIAL_JACKPOT";
        public static string HEFTY_HEN_FEATURE = "HEFTY_HEN_FEATURE";
        public static string WIND_MEAL_FEATURE = "WIND_MEAL_FEATURE";
        public static string BARN_BONUS_FEATURE = "BARN_BONUS_FEATURE";
    }
}
