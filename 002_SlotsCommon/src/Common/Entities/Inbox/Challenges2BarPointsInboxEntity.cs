/*
 * Exposes a Challenges2BarPointsBonusDto as an inbox item keyed by the DTO's BonusId.
 * BarPointsAmount and BonusId read the held DTO on every access.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
	public class Challenges2BarPointsInboxEntity: IInboxEntity
	{
		private readonly Challenges2BarPointsBonusDto _barPointsBonusDto;
		public long InboxId { get; }
		public string SenderId { get; } = null;
		public string Name { get; } = null;
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; } = false;
		public long BarPointsAmount { get { return _barPointsBonusDto.Amount; } }
		public int BonusId { get {  return _barPointsBonusDto.BonusId; } }

		public Challenges2BarPointsInboxEntity(Challenges2BarPointsBonusDto barPointsBonusDto)
		{
			_barPointsBonusDto = barPointsBonusDto;
			State = InboxItemState.None;
			// The id is copied once here, while BonusId keeps reading the DTO. A null DTO throws
			// on this line.
			InboxId = barPointsBonusDto.BonusId;
		}

		public bool Equals(IInboxEntity other)
		{
			// Ignores the entity type and compares only InboxId and State. A null other makes the
			// lifted comparison false, which short-circuits the rest.
			return InboxId == other?.InboxId && State == other.State;
		}

		public int CompareTo(IInboxEntity other)
		{
			// Orders by InboxId ascending. A null other throws.
			return InboxId.CompareTo(other.InboxId);
		}

		public string GetAvatarUri(Size size)
		{
			return null;
		}
	}
}
