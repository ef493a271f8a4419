using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// The welcome sound of the Slot141 family (141, 203, 234, 284...): the common one, played when the slot starts
    /// outside free spins/re-spins.
    /// </summary>
    internal class Slot141WelcomeSoundComponent : WelcomeSoundComponent
    {
    }
}
