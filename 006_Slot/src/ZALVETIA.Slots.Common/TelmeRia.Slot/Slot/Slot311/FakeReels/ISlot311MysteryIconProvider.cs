namespace TelmeRia.Slot.Slot.Slot311.FakeReels
{
    /// <summary>
    /// Provides mystery icon.
    /// </summary>
    public interface ISlot311MysteryIconProvider
    {
        int GetIconForReel(int reelId);
    }
}
