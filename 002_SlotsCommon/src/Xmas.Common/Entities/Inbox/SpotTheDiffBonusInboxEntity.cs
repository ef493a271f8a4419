/*
 * Inbox entry for a spot-the-difference bonus that exposes the DTO publicly and forwards its
 * message, image URL and sender name; InboxId comes from BonusId and State starts at None.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class SpotTheDiffBonusInboxEntity : IInboxEntity {
		public SpotTheDiffBonusDto SpotTheDiffBonusDto { get; }
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public string Text => SpotTheDiffBonusDto.MessageTemplate;
		public string ImageUrl => SpotTheDiffBonusDto.ImageUrl;
		public string SenderName => SpotTheDiffBonusDto.SenderName;

		public SpotTheDiffBonusInboxEntity(SpotTheDiffBonusDto spotTheDiffBonusDto) {
			SpotTheDiffBonusDto = spotTheDiffBonusDto;
			State = InboxItemState.None;
			InboxId = spotTheDiffBonusDto.BonusId;
		}
		/// <summary>
		/// Null-safe, and matches any inbox type with equal id and state.
		/// </summary>
		public bool Equals(IInboxEntity other) =>
				other != null && InboxId == other.InboxId &&
				State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
