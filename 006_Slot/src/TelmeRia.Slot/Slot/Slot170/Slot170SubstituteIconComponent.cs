using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot170
{
    /// <summary>
    /// Slot 170's substitute icons component: its builder places it after the re-spin sticky icons, and its module
    /// makes it with nothing to work on. The icons substituted after a re-spin and on the free spins are those of
    /// Slot170FreeSpinsAnimationComponent and Slot170SpinResponseProvider; nothing in the sources tells what else this
    /// component substitutes, so it does nothing of its own.
    /// </summary>
    internal class Slot170SubstituteIconComponent : SlotComponent
    {
    }
}
