/*
 * Inbox entry granting treat points; amount and bonus id are read from the stored DTO, InboxId is
 * a copy of BonusId, and State starts at None.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class TreatPointsInboxEntity : IInboxEntity {
		private readonly TreatPointsBonusDto _treatPointsBonusDto;
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public int TreatPointsAmount => _treatPointsBonusDto.Amount;
		public int BonusId => _treatPointsBonusDto.BonusId;

		public TreatPointsInboxEntity(TreatPointsBonusDto treatPointsBonusDto) {
			_treatPointsBonusDto = treatPointsBonusDto;
			State = InboxItemState.None;
			InboxId = treatPointsBonusDto.BonusId;
		}
		/// <summary>
		/// Equality compares id and state across all inbox entity types, and ordering uses id
		/// alone.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
