/*
 * Adds free-spin slot mode 2 to the Slot137 configuration, plus a table giving each jackpot icon a
 * state index from 0 to 2. Icons 23, 24 and 25 share those indexes in order with the three giant
 * jackpot icons.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot204.Jackpot;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot204
{
	public class Slot204Config : Slot137Config, ISlot204JackpotIconStates
	{
		public override int FreeSpinSlotMode => 2;

		public IReadOnlyDictionary<int, int> JackpotIconStates { get; } = new Dictionary<int, int>
		{
			{ 23, 0 },
			{ 24, 1 },
			{ 25, 2 },
			{ Slot204Constants.GiantJackpotIconIds[0], 0 },
			{ Slot204Constants.GiantJackpotIconIds[1], 1 },
			{ Slot204Constants.GiantJackpotIconIds[2], 2 },
		};
	}
}
