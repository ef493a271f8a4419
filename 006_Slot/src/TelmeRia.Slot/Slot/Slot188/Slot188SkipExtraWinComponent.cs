using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// Slot 188's skip of the respins' extra win, added by its builder and module. Nothing in the sources calls a member
    /// of it.
    /// </summary>
    internal class Slot188SkipExtraWinComponent : EnvironmentComponent
    {
    }
}
