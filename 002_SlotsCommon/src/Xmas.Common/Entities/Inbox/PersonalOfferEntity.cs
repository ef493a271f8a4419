/*
 * Inbox entry for a personal coin offer wrapping an IPersonalOfferInboxInfo. Coin amount and end
 * time are copied at construction, while OfferPrice reads the offer's cost on each access. State
 * is fixed at None and assignments to it are discarded.
 */
using Monosyne;
using System;

namespace Slots.Common.Entities.Inbox {
	public class PersonalOfferEntity : IInboxEntity, IEquatable<IInboxEntity>, IComparable<IInboxEntity> {
		public long InboxId { get; }
		public double Value { get; }
		public double OfferPrice => RawGameOffer.OfferCoinsCost;
		public DateTime OfferEndTime { get; }
		public IPersonalOfferInboxInfo RawGameOffer { get; }
		public string SenderId { get; }
		public bool IsAppliedByUser { get; }
		public string Name { get; }

		public InboxItemState State {
			get => InboxItemState.None;
			set { }
		}

		public PersonalOfferEntity(IPersonalOfferInboxInfo personalOffer, string userName) {
			RawGameOffer = personalOffer ?? throw new ArgumentNullException(nameof(personalOffer));
			Name = userName ?? string.Empty;
			Value = RawGameOffer.OfferCoinsAmount;
			OfferEndTime = RawGameOffer.EndTime;
			// Example: an OfferId of "4512" gives InboxId 4512; an id that is not a whole number
			// leaves InboxId at 0.
			if (long.TryParse(RawGameOffer.OfferId, out var id)) {
				InboxId = id;
			}
		}

		public string GetAvatarUri(Size size) {
			return null;
		}

		public bool Equals(IInboxEntity other) {
			if (other == null) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			// Requires the exact same runtime type, so an instance of a derived class never equals
			// a base instance even with matching ids.
			if (other.GetType() != GetType()) {
				return false;
			}
			return EqualsInternal((PersonalOfferEntity) other);
		}

		private bool EqualsInternal(PersonalOfferEntity other) {
			return InboxId == other.InboxId;
		}

		public int CompareTo(IInboxEntity other) {
			if (other is PersonalOfferEntity) {
				return InboxId.CompareTo(other.InboxId);
			}
			// Entries that are not personal offers get -1 from this side.
			return -1;
		}
	}
}
