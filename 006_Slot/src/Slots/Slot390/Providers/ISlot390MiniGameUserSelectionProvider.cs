/*
 * Holds the player's mini-game selection as a settable integer.
 */
namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public interface ISlot390MiniGameUserSelectionProvider
    {
        int Selection { get; set; }
    }
}
