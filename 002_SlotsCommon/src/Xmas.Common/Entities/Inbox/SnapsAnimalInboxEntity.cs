/*
 * Inbox entry granting a snaps animal item, exposing the DTO's ItemId and BonusId live; InboxId is
 * a copy of BonusId taken at construction and Name holds the user's first name.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class SnapsAnimalInboxEntity : IInboxEntity {
		private readonly SnapsAnimalBonusDto _snapsAnimalBonusDto;
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public int ItemId => _snapsAnimalBonusDto.ItemId;
		public int BonusId => _snapsAnimalBonusDto.BonusId;

		public SnapsAnimalInboxEntity(SnapsAnimalBonusDto snapsAnimalBonusDto, string userFirstName) {
			_snapsAnimalBonusDto = snapsAnimalBonusDto;
			InboxId = snapsAnimalBonusDto.BonusId;
			Name = userFirstName;
		}
		/// <summary>
		/// Matches any inbox type with the same id and state.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);

		public string GetAvatarUri(Size size) => null;
	}
}
