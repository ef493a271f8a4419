using TelmeRia.Slot.Slot.Slot221.Wheel;

namespace TelmeRia.Slot.Slot.Slot249.Wheel
{
    /// <summary>
    /// The bonus wheel's config ("WheelConfig" of the custom config): the Slot221 wheel's sectors and timings.
    /// </summary>
    public class Slot249WheelConfig : Slot221WheelConfig
    {
    }
}
