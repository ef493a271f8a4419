/*
 * Declares read access to machine configurations keyed by an integer slot id, plus per-slot status
 * checks and a per-slot auto-open setter and query. The enumeration methods take an optional
 * filter delegate that defaults to null, so callers can omit it.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.LobbyService.Games;

namespace Slots.Common.Managers
{
	public interface ISlotsManagerV2
	{
		MachineConfig GetSlotConfig(int slotId);

		IEnumerable<MachineConfig> GetSlotConfigs(System.Func<MachineConfig, bool> predicate=null);

		IEnumerable<MachineConfig> GetLockedSlotConfigs(System.Func<MachineConfig, bool> predicate = null);
		
		IEnumerable<int> GetSlotIds();

		IReadOnlyList<MachineConfig> GetSharableSlotsConfigs();

		bool CanBeDownloaded(int slotId);

		bool IsAvailable(int slotId);

		bool NeedsApplicationUpdate(int slotId);

		bool IsSupported(int slotId);

		bool IsShareable(int slotId);

		bool IsLocked(int slotId);

		bool IsComingSoon(int slotId);

		string GetSlotName(int slotId);

		/// <summary>
		/// Takes the same slot id as IsAllowedToAutoOpenAfterDownload below, which is the matching
		/// query.
		/// </summary>
		void AllowToAutoOpenAfterDownload(int slotId);

		bool IsAllowedToAutoOpenAfterDownload(int slotId);
	}
}
