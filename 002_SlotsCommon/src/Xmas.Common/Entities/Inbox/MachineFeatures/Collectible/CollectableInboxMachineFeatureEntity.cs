/*
 * Inbox entry for a collectable machine feature that wraps a
 * CollectableMachineFeatureUserStateInfo and exposes its fields through read-through properties,
 * so later edits to that object show up here. Identity comes from the state info's Id as InboxId
 * together with CollectableBonusId, while ordering uses InboxId only. Name, SenderId, Value and
 * IsAppliedByUser are never set and keep their defaults.
 */
using Monosyne;
using Slots.Common.MachinePurchase;

namespace Slots.Common.Entities.Inbox.MachineFeatures.Collectible
{
	public class CollectableInboxMachineFeatureEntity : ICollectableInboxMachineFeatureEntity {
		private readonly CollectableMachineFeatureUserStateInfo _stateInfo;

		public CollectableInboxMachineFeatureEntity(
				CollectableMachineFeatureUserStateInfo stateInfo) {
			_stateInfo = stateInfo;
		}

		public long InboxId => _stateInfo.Id;
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public long AssetId => _stateInfo.AssetId;
		public int MachineId => _stateInfo.MachineId;
		public bool MachineReady => _stateInfo.MachineReady;
		public int CollectableBonusId => _stateInfo.CollectableBonusId;
		public MachineFeatureSetting MachineFeatureSetting => _stateInfo.MachineFeatureSetting;

		public string GetAvatarUri(Size size) => null;

		/// <summary>
		/// Only another collectable machine-feature entity can be equal; any other inbox type, or
		/// null, yields false before EqualsInternal runs.
		/// </summary>
		public bool Equals(IInboxEntity other) => other is ICollectableInboxMachineFeatureEntity t && EqualsInternal(t);

		public int CompareTo(IInboxEntity other) {
			if (other is ICollectableInboxMachineFeatureEntity t) {
				return CompareToInternal(t);
			}
			return -1;
		}

		private int CompareToInternal(ICollectableInboxMachineFeatureEntity other) => InboxId.CompareTo(other.InboxId);

		private bool EqualsInternal(ICollectableInboxMachineFeatureEntity other) {
			if (other == null) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			// State is ignored here, so the same item in a different inbox state still compares
			// equal.
			return InboxId == other.InboxId && CollectableBonusId == other.CollectableBonusId;
		}
	}
}
