using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>
    /// Slot 148's balloon: the builder adds it last; nothing in the sources tells what it does, so it does no more than
    /// stand in the slot's components.
    /// </summary>
    internal class Slot148BaloonComponent : EnvironmentComponent
    {
    }
}
