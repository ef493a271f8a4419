/*
 * Inbox entry granting prize-picker balls, keeping the bonus DTO and exposing its ball amount and
 * bonus id live; InboxId is copied from BonusId and Name holds the user's first name.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class PrizePickerBallsInboxEntity : IInboxEntity {
		private readonly PrizePrickerBallsBonusDto _prizePickerBallsBonusDto;
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public long BallsAmount => _prizePickerBallsBonusDto.Amount;
		public int BonusId => _prizePickerBallsBonusDto.BonusId;

		public PrizePickerBallsInboxEntity(PrizePrickerBallsBonusDto prizePickerBallsBonusDto,
				string userFirstName) {
			_prizePickerBallsBonusDto = prizePickerBallsBonusDto;
			InboxId = prizePickerBallsBonusDto.BonusId;
			Name = userFirstName;
		}
		/// <summary>
		/// Equality uses only id and state, and accepts any inbox entity type.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
