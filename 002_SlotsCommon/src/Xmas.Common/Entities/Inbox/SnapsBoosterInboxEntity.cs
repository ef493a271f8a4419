/*
 * Inbox entry granting snaps boosters, with BoostersAmount and BonusId read from the stored DTO
 * and InboxId copied from BonusId at construction.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class SnapsBoosterInboxEntity : IInboxEntity {
		private readonly SnapsBoosterBonusDto _snapsBoosterBonusDto;
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public long BoostersAmount => _snapsBoosterBonusDto.Amount;
		public int BonusId => _snapsBoosterBonusDto.BonusId;

		public SnapsBoosterInboxEntity(SnapsBoosterBonusDto snapsBoosterBonusDto, string userFirstName) {
			_snapsBoosterBonusDto = snapsBoosterBonusDto;
			InboxId = snapsBoosterBonusDto.BonusId;
			Name = userFirstName;
		}
		/// <summary>
		/// Equality checks only id and state, across all inbox entity types; ordering is by id
		/// alone.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
