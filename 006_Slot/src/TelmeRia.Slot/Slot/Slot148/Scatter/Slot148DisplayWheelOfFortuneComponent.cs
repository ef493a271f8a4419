using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>
    /// Slot 148's wheel of fortune shown on the slot scene: the builder adds it after the wheel of fortune component;
    /// nothing in the sources tells what it shows, so it does no more than stand in the slot's components.
    /// </summary>
    internal class Slot148DisplayWheelOfFortuneComponent : EnvironmentComponent
    {
    }
}
