/*
 * Accepts every pair of counts, so walking-icon moves never stop on a mismatch.
 */
namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261WalkingIconsCountValidator : ISlot261WalkingIconsCountValidator
    {
        public bool IsValid(int newIconsCount, int existingIconsCount)
        {
            return true;
        }
    }
}
