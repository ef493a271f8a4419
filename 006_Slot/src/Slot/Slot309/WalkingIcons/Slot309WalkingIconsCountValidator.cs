using TelmeRia.Slot.Slot.Slot261.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot309.WalkingIcons
{
    /// <summary>
    /// Slot 309's walking wilds move only when the answer names no more of them than stand on the reels (each new
    /// place takes one of the wilds there).
    /// </summary>
    public class Slot309WalkingIconsCountValidator : ISlot261WalkingIconsCountValidator
    {
        public bool IsValid(int newIconsCount, int existingIconsCount)
        {
            return newIconsCount <= existingIconsCount;
        }
    }
}
