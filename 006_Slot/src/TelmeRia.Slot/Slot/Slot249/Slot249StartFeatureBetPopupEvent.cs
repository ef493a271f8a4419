namespace TelmeRia.Slot.Slot.Slot249
{
    /// <summary>
    /// Sent when the slot starts on regular spins (not in a bonus): asks for the feature bet selection popup.
    /// </summary>
    public class Slot249StartFeatureBetPopupEvent
    {
    }
}
