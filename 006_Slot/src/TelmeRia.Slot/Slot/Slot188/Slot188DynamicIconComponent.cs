using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// Slot 188's dynamic icons, placed before the icon enumerator by its builder. The builder and module only add it;
    /// nothing in the sources calls a member of it.
    /// </summary>
    internal class Slot188DynamicIconComponent : EnvironmentComponent
    {
    }
}
