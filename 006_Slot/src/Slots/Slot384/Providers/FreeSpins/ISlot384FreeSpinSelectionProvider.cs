/*
 * Holds the user's free-spin selection as a settable integer.
 */
namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins
{
	public interface ISlot384FreeSpinSelectionProvider
	{
		int UserSelection { get; set; }
	}
}
