namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Tells the slot 210 reel stop what the spin holds: whether the three holes feature needs an anticipation, and
    /// whether its reels stop without skipping.
    /// </summary>
    public interface ISlot210ReelFeatureDetector
    {
        bool IsThreeHolesAnticipationNeeded();

        bool IsThreeHolesNoSkip();
    }
}
