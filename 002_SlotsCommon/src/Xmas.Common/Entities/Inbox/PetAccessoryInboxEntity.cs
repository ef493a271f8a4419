/*
 * Inbox entry for a gifted pet accessory, exposing the bonus DTO's message, image, accessory id,
 * feature id, bonus id and sender name through read-through properties. InboxId is copied from
 * BonusId once, State starts at None, and IsClaimed is a separate caller-managed flag that
 * equality ignores.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox {
	public class PetAccessoryInboxEntity : IInboxEntity {
		private readonly PetAccessoryBonusDto _petAccessoryBonusDto;
		public long InboxId { get; }
		public string SenderId { get; }
		public string Name { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		public bool IsAppliedByUser { get; }
		public string Text => _petAccessoryBonusDto.MessageTemplate;
		public string ImageUrl => _petAccessoryBonusDto.ImageUrl;
		public int PetAccessoryId => _petAccessoryBonusDto.PetAccessoryId;
		public string PetFeatureId => _petAccessoryBonusDto.FeatureId;
		public int BonusId => _petAccessoryBonusDto.BonusId;
		public string SenderName => _petAccessoryBonusDto.SenderName;
		public bool IsClaimed { get; set; }

		public PetAccessoryInboxEntity(PetAccessoryBonusDto petAccessoryBonusDto) {
			_petAccessoryBonusDto = petAccessoryBonusDto;
			State = InboxItemState.None;
			InboxId = petAccessoryBonusDto.BonusId;
		}
		/// <summary>
		/// Null-safe; matches any inbox entity type that has the same id and state.
		/// </summary>
		public bool Equals(IInboxEntity other) => other != null &&
												  InboxId == other.InboxId &&
												  State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
