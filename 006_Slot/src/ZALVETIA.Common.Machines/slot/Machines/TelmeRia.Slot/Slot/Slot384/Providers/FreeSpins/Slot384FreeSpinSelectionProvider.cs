/*
 * Holds a selection integer that any caller can read or overwrite.
 */
namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins
{
    public class Slot384FreeSpinSelectionProvider : ISlot384FreeSpinSelectionProvider
    {
        public int UserSelection { get; set; }
    }
}
