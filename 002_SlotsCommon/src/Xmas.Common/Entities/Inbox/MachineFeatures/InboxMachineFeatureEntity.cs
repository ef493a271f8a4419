/*
 * Inbox entry for a machine feature, reading id, asset, machine and setting live from the wrapped
 * MachineFeatureUserStateInfo. Name, SenderId, Value and IsAppliedByUser are never set.
 */
using Monosyne;
using Slots.Common.MachinePurchase;

namespace Slots.Common.Entities.Inbox.MachineFeatures {
	public class InboxMachineFeatureEntity : IInboxMachineFeatureEntity {
		private readonly MachineFeatureUserStateInfo _stateInfo;
		public long InboxId => _stateInfo.Id;
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public long AssetId => _stateInfo.AssetId;
		public int MachineId => _stateInfo.MachineId;
		public bool MachineReady => _stateInfo.MachineReady;
		public MachineFeatureSetting MachineFeatureSetting => _stateInfo.MachineFeatureSetting;

		public InboxMachineFeatureEntity(MachineFeatureUserStateInfo stateInfo) {
			_stateInfo = stateInfo;
		}

		public bool Equals(IInboxEntity other) {
			if (other == null) {
				return false;
			}
			// Compares against any inbox entity type, so a different kind of entry with the same
			// id and state counts as equal.
			return InboxId == other.InboxId && State == other.State;
		}

		/// <summary>
		/// Orders by InboxId regardless of the other entry's type.
		/// </summary>
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
