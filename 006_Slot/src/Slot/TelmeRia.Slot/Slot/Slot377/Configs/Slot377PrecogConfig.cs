/*
 * Fixed precog animation settings: an id, a state name, a probability of 50 and a win multiplier
 * of 12.
 */
namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377PrecogConfig : ISlot377PrecogConfig
    {
        public string PrecogId => "precog_animation";
        public string AnimationState => "animation";
        public int Probability => 50;
        public int WinMultiplier => 12;
    }
}
