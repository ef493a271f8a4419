/*
 * Holds two settable Good Fortune settings, with defaults of 50 and 8.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.GoodFortune
{
    internal class Slot280GoodFortuneConfig : ISlot280GoodFortuneConfig
    {
        public int Probability { get; set; } = 50;
        public int MinimalWinMultiplier { get; set; } = 8;
    }
}
