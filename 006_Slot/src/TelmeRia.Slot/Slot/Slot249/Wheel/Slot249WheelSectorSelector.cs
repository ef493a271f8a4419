using TelmeRia.Slot.Slot.Slot221.Wheel;

namespace TelmeRia.Slot.Slot.Slot249.Wheel
{
    /// <summary>
    /// Picks the stop sector of the prize won on the wheel of the current bonus level, as the Slot221 wheel does.
    /// </summary>
    public class Slot249WheelSectorSelector : Slot221WheelSectorSelector
    {
        public Slot249WheelSectorSelector(Slot249WheelConfig config, int level)
            : base(config)
        {
            Level = level;
        }

        public int Level { get; }
    }
}
