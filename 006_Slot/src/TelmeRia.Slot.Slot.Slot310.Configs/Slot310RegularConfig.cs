/*
 * Fixed layout of three reels and one line; both properties have no setter.
 */
namespace TelmeRia.Slot.Slot.Slot310.Configs
{
    public class Slot310RegularConfig : ISlot310RegularConfig
    {
        public int ReelCount => 3;
        public int LineCount => 1;
    }
}
