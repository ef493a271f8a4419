/*
 * Reports the current free-spin mode and the base free-spin mode as integers.
 */
namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins
{
	public interface ISlot384FreeSpinModeProvider
	{
		int GetCurrentMode();
		int GetBaseMode();
	}
}
