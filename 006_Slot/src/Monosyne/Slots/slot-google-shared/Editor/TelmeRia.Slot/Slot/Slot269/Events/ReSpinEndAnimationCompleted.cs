/*
 * Declares an empty marker message that footer and feature bet listeners handle when the re-spin
 * end animation completes.
 */
namespace TelmeRia.Slot.Slot.Slot269.Events
{
    class ReSpinEndAnimationCompleted
    {
    }
}
