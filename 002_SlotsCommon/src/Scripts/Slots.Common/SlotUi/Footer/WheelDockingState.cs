/*
 * Three wheel positions: hidden, docked or undocked; Hidden is zero, the default.
 */
namespace Slots.Common.SlotUi.Footer
{
    public enum WheelDockingState
    {
        Hidden,
        Docked,
        Undocked
    }
}
