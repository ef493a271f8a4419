/*
 * Reports whether a free-spin mode id is 2, the MultiplierFreeSpins mode.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot148
{
	public class Slot148Helper
	{
		public static bool IsMultipliersFreeSpins(int freeSpinModeId)
		{
			return 2 == freeSpinModeId;
		}
	}
}
