/*
 * Holds two settable overlay durations: one for the win effect and one for synchronization.
 */
namespace TelmeRia.Slot.Components.LockItLink
{
    public interface ILockItLinkConfig
    {
        int WinEffectOverlayDuration { get; set; }
        int SynchronizeOverlayDuration { get; set; }
    }
}
