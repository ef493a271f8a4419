/*
 * Machine-feature state that also carries the collectable bonus id used in equality.
 */
namespace Slots.Common.Entities.Inbox.MachineFeatures.Collectible {
	public class CollectableMachineFeatureUserStateInfo : MachineFeatureUserStateInfo {
		public int CollectableBonusId { get; set; }
	}
}
