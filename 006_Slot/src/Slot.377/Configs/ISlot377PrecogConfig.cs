/*
 * Read-only settings for one precog: its id, animation state, int probability and int win
 * multiplier.
 */
namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public interface ISlot377PrecogConfig
    {
        public string PrecogId { get; }
        public string AnimationState { get; }
        public int Probability { get; }
        public int WinMultiplier { get; }
    }
}
