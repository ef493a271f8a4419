using TelmeRia.Slot.Slot.Slot147;

namespace TelmeRia.Slot.Slot.Slot237
{
    /// <summary>237's good fortune (used by 326's builder): 147's, at the probability and win multiplier its config gives.</summary>
    internal class Slot237GoodFortuneComponent : Slot147GoodFortuneComponent
    {
        public Slot237GoodFortuneComponent(int probability, int minimalWinMultiplier)
            : base(probability, minimalWinMultiplier)
        {
        }
    }
}
