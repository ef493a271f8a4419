/*
 * Inbox entry for a reel-travelers boost that exposes the whole bonus DTO and takes InboxId from
 * its BonusId. Name, SenderId, Value and IsAppliedByUser are never set, and State starts at its
 * enum default.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class ReelTravelersBoostInboxEntity : IInboxEntity {
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public ReelTravelersBoosterBonusDto ReelTravelersBoostBonusDto { get; }
		public ReelTravelersBoostInboxEntity(
				ReelTravelersBoosterBonusDto reelTravelersBoostBonusDto) {
			ReelTravelersBoostBonusDto = reelTravelersBoostBonusDto;
			InboxId = reelTravelersBoostBonusDto.BonusId;
		}
		/// <summary>
		/// Equality uses id and state only, against any inbox entity type.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
