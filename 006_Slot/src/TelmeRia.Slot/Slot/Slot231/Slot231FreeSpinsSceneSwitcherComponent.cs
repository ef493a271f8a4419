using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// Switches slot 231's background ("bg") to its free spins state while free spins run and back when they end.
    /// </summary>
    internal class Slot231FreeSpinsSceneSwitcherComponent : AdditionalFreeSpinsBgComponent
    {
    }
}
