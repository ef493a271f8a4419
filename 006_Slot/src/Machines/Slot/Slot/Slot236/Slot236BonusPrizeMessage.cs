/*
 * Plain data holder for one bonus prize: its id and type, progressive amount, value, and free-spin
 * count, multiplier and mode id, exposed through the progressive, bonus and free-spins prize
 * interfaces.
 */
using System.Runtime.Serialization.Json;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot236
{
	public class Slot236BonusPrizeMessage : IProgressivePrizeMessage, IBonusPrizeMessage, IFreeSpinsPrizeMessage
	{
		public int id { get; set; }
		public BonusPrizeType type { get; set; }

		public int ProgressivePrize { get; set; }

		public int Value { get; set; }

		public int FreeSpinsNumber { get; set; }
		public double FreeSpinsMultiplier { get; set; }

		public int FreeSpinModeId { get; set; }
	}
}
