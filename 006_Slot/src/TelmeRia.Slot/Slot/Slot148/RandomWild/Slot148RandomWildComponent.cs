using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>
    /// Slot 148's random wild feature: the builder inserts it after the scale component; the random wild icons are
    /// shown by the icon model (Slot148IconModel) and Slot148RandomWildIconComponent, and nothing in the sources tells
    /// what more this one does, so it does no more than stand in the slot's components.
    /// </summary>
    internal class Slot148RandomWildComponent : EnvironmentComponent
    {
    }
}
