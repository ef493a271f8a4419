namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    /// <summary>
    /// Tells whether new walking icons may join the ones already on the reels.
    /// </summary>
    public interface ISlot261WalkingIconsCountValidator
    {
        bool IsValid(int newIconsCount, int existingIconsCount);
    }
}
