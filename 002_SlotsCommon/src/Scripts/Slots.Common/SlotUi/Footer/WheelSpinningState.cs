/*
 * Wheel spin modes: none, once or always; NoSpin is zero, the default.
 */
namespace Slots.Common.SlotUi.Footer
{
    public enum WheelSpinningState
    {
        NoSpin,
        SpinOnce,
        SpinAlways
    }
}
