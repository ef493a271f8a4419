/*
 * Sets the default reel grid of 5 reels with 3 lines each.
 */
namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    public class Slot370ParamsConfig
    {
        public int ReelCount { get; set; } = 5;

        public int LineCount { get; set; } = 3;
    }
}
