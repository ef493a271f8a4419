/*
 * Mutable data holder for a user's machine-feature state; its Id is what the wrapping inbox
 * entities expose as InboxId.
 */
using Slots.Common.MachinePurchase;

namespace Slots.Common.Entities.Inbox.MachineFeatures {
	public class MachineFeatureUserStateInfo {
		public long Id { get; set; }
		public long AssetId { get; set; }
		public int MachineId { get; set; }
		public bool MachineReady { get; set; }
		public MachineFeatureSetting MachineFeatureSetting { get; set; }
	}
}
