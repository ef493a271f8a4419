/*
 * Exposes two integer settings, a probability and a minimal win multiplier.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.GoodFortune
{
    public interface ISlot280GoodFortuneConfig
    {
        int Probability { get; }
        int MinimalWinMultiplier { get; }
    }
}
