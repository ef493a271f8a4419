/*
 * Five spin stages with implicit values 0 to 4, so reordering the members changes their numbers.
 */
namespace TelmeRia.Shared.SharedSlot.Environment
{
    public enum SharedSlotSpinState
    {
        SpinReady,
        SpinStarted,
        SpinRequestFinished,
        SpinReelsStopped,
        StopPressed
    }
}
