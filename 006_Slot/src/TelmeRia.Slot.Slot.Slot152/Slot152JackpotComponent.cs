/*
 * A jackpot component whose popup loads from this slot's jackpot scene path.
 */
using TelmeRia.Slot.Slot.Slot119.Jackpot;

namespace TelmeRia.Slot.Slot.Slot152
{
    internal class Slot152JackpotComponent : Slot119JackpotComponent
    {
        protected override string PopupPath => "slot/popups/jackpot/scene.object";
    }
}
