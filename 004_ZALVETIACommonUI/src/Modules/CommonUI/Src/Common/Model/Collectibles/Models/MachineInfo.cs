/*
 * Read-only copy of an AlwaysWinMachineInfoResponse. With a null or omitted response, the id,
 * spins and countdown stay zero and availability stays false.
 */
namespace ZALVETIA.Common.Model.Collectibles.Models
{
	public class MachineInfo
	{
		public int MachineId { get; }

		public bool MachineAvailable { get; }

		public int SpinsCount { get; }

		public long Countdown { get; }

		public MachineInfo(Slots.Common.API.Model.Collectibles.AlwaysWinMachineInfoResponse response = null)
		{
			if (response == null) return;

			MachineId = response.MachineId;

			MachineAvailable = response.MachineAvailable;

			SpinsCount = response.SpinsCount;

			Countdown = response.Countdown;
		}
	}
}
