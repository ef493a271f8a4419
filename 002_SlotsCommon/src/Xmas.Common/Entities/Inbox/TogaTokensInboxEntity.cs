/*
 * Inbox entry granting toga tokens, copying amount, bonus id, message and image URL out of the DTO
 * at construction, so the DTO itself is not kept. State is not set and starts at its enum default.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox
{
	public class TogaTokensInboxEntity : IInboxEntity
	{
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public long TogaTokensAmount { get; }
		public string ImageUrl { get; }
		public string Message { get; }

		public TogaTokensInboxEntity(TogaTokensBonusDto togaTokensBonusDto,
				string userFirstName)
		{
            TogaTokensAmount = togaTokensBonusDto.Amount;
			InboxId = togaTokensBonusDto.BonusId;
			Name = userFirstName;
            Message = togaTokensBonusDto.MessageTemplate;
            ImageUrl = togaTokensBonusDto.ImageUrl;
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
