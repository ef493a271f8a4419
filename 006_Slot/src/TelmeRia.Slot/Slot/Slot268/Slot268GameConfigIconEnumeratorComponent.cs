using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// The icons 268's reels spin on: the game config's (regular, free spins and re-spins reels), as the common
    /// enumerator gives them; nothing calls a member of its own.
    /// </summary>
    public class Slot268GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
    {
    }
}
