/*
 * Inbox entry for a skin spin bonus whose InboxId reads the DTO's BonusId on each access, with
 * State starting at None.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class SkinSpinInboxEntity : IInboxEntity {
		public SkinSpinBonusDto BonusDto { get; }
		public long InboxId => BonusDto.BonusId;
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }

		public string GetAvatarUri(Size size) => null;

		public SkinSpinInboxEntity(SkinSpinBonusDto bonusDto) {
			BonusDto = bonusDto;
			State = InboxItemState.None;
		}

		public bool Equals(IInboxEntity other) {
			if (other == null) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			// Only the id counts: state and entity type are ignored, so the same bonus in another
			// state still compares equal.
			return InboxId == other.InboxId;
		}

		public int CompareTo(IInboxEntity other) {
			if (other is SkinSpinInboxEntity t) {
				return CompareToInternal(t);
			}
			// Entries of other types get -1 from this side.
			return -1;
		}

		private int CompareToInternal(SkinSpinInboxEntity other) => InboxId.CompareTo(other.InboxId);
	}
}
