/*
 * Holds the player's mini-game pick as a settable integer.
 */
namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MiniGameUserSelectionProvider: ISlot390MiniGameUserSelectionProvider
    {
        public int Selection { get; set; }
    }
}
