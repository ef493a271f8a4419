/*
 * Inbox entry for a promocode, wrapping a Promocode model whose id becomes InboxId and whose
 * multiplier becomes Value. State is pinned to None with a no-op setter, and PromoType is virtual
 * so subclasses such as the vault variant report their own kind. Status and the Multiplier
 * property start as null and zero and are left for callers to fill in, apart from the model's own
 * multiplier.
 */
using System;
using Slots.Common.API.Model.Promocodes;
using Monosyne;

namespace Slots.Common.Entities.Inbox.Promocodes {
	public class PromocodeEntity : IInboxEntity {
		protected readonly Promocode _promocode;
		public long InboxId => _promocode.promocodeId;
		public string SenderId => null;
		public string Name { get; private set; }
		public InboxItemState State {
			get => InboxItemState.None;
			set { }
		}
		public double Value => _promocode.multiplier;
		public bool IsAppliedByUser => false;
		public bool IsActive => _promocode.isActive;
		public string GetAvatarUri(Size size) => null;
		public PromocodeStatus? Status { get; set; }
		public double Multiplier { get; set; }
		public virtual PromocodeType PromoType => PromocodeType.Default;
		public int Count { get; }

		public PromocodeEntity(Promocode promocode, string userFirstName) {
			if (promocode == null) {
				throw new ArgumentNullException(nameof(promocode));
			}
			_promocode = promocode;
			Count = promocode.purchaseCount;
			Name = userFirstName;
			Status = null;
			Multiplier = 0;
		}
		public bool Equals(IInboxEntity other) {
			if (other == null) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			// Only another PromocodeEntity, including subclasses, can match; EqualsInternal then
			// compares id, recipient name and multiplier.
			return other is PromocodeEntity t && EqualsInternal(t);
		}
		private bool EqualsInternal(PromocodeEntity other) {
			if (other == null) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			return InboxId == other.InboxId && Name == other.Name && Value == other.Value;
		}

		public int CompareTo(IInboxEntity other) {
			if (other is PromocodeEntity entity) {
				return CompareToInternal(entity);
			}
			return -1;
		}
		private int CompareToInternal(PromocodeEntity other) => InboxId.CompareTo(other.InboxId);
		public override int GetHashCode() {
			// The long id is cast to int before hashing, and State always contributes the same
			// hash, so entities equal by id, name and value hash alike.
			var hash = ((int) InboxId) ^ State.GetHashCode() ^ Value.GetHashCode();
			if (Name != null) {
				hash ^= Name.GetHashCode();
			}
			return hash;
		}
	}
}
