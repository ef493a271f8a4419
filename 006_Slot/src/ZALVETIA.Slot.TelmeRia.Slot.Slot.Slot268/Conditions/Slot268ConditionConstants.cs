/*
 * Condition names for Slot268. Whether written as a literal or with nameof, each string equals its
 * constant's name.
 */
namespace TelmeRia.Slot.Slot.Slot268.Conditions
{
    public static class Slot268ConditionConstants
    {
        public const string GoodFortune = "GoodFortune";
        public const string IsReSpinsStartOrEndOrReSpins = nameof(IsReSpinsStartOrEndOrReSpins);
    }
}
