/*
 * Exposes the Slot263WheelConfig that sets up the wheel of fortune.
 */
using TelmeRia.Slot.Slot.Slot263.Wheel;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    public interface IWheelOfFortuneConfig
    {
        Slot263WheelConfig WheelOfFortuneConfig { get; }
    }
}
