using TelmeRia.Slot.Slot.Slot147;

namespace TelmeRia.Slot.Slot.Slot242
{
    /// <summary>242's good fortune: 147's (as 237's, whose chests and keys 242 shows), at the probability and win multiplier its config gives.</summary>
    internal class Slot242GoodFortuneComponent : Slot147GoodFortuneComponent
    {
        public Slot242GoodFortuneComponent(int probability, int minimalWinMultiplier)
            : base(probability, minimalWinMultiplier)
        {
        }
    }
}
