using TelmeRia.Slot.LinearWheel;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's wheel of fortune: the coins multipliers of its sectors (slot 134's default ones).</summary>
    internal class Slot148WheelOfFortuneParameters : IWheelOfFortuneParameters
    {
        public float[] CoinsMultipliers { get; } = { 5, 6, 7, 8, 9, 10, 11, 12 };
    }
}
