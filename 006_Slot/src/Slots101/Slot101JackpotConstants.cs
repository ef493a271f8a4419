/*
 * Jackpot shift timing: a duration of 500, repeated three times.
 */
namespace TelmeRia.Slot.Slot.Slot101
{
    class Slot101JackpotConstants
    {
        public const int ShiftDuration = 500;
        public const int ShiftIterations = 3;
    }
}
