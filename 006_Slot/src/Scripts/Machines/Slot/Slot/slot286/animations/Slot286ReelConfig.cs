/*
 * Per-reel stop delays read by the free-spin and regular stop workers.
 */
namespace TelmeRia.Slot.Slot.Slot286.Animations
{
    public class Slot286ReelConfig
    {
        public int FreeSpinDelay { get; set; } = 300;

        public int RegularDelay { get; set; } = 350;
    }
}
