/*
 * Inbox entry for a winner scratch card, copying the DTO's id, type, sender, message, image, asset
 * key and expiry time into its own properties at construction. InboxId and BonusId hold the same
 * value.
 */
using System;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Monosyne;

namespace Slots.Common.Entities.Inbox
{
	public class WinnerScratchCardInboxEntity : IInboxEntity
	{
		public long InboxId { get; }
		public int BonusTypeId { get; }
		public string SenderId => null;
		public string Name { get; private set; }
		public string SenderName { get; }
		public InboxItemState State { get; set; }
		public double Value { get; }
		/// <summary>
		/// True only while State is still None; setting any other state turns it false.
		/// </summary>
		public bool IsAppliedByUser => State == InboxItemState.None;
		public string Text { get; }
		public string ImageUrl { get; }
		public int BonusId { get; }
		public string AssetKey { get; }
		public DateTime ActiveTo { get; }
		/// <summary>
		/// Set by callers and not part of equality, which checks id and state only.
		/// </summary>
		public bool IsClaimed { get; set; }

		public WinnerScratchCardInboxEntity(
				WinnerScratchCardInboxBonusDto inboxBonus)
		{
			InboxId = inboxBonus.BonusId;
			BonusTypeId = inboxBonus.BonusTypeId;
			SenderName = inboxBonus.SenderName;
			Text = inboxBonus.MessageTemplate;
			ImageUrl = inboxBonus.ImageUrl;
			BonusId = inboxBonus.BonusId;
			AssetKey = inboxBonus.AssetKey;
			ActiveTo = inboxBonus.ActiveTo;
			State = InboxItemState.None;
		}

		public bool Equals(IInboxEntity other) =>
				InboxId == other.InboxId && State == other.State;
		public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
		public string GetAvatarUri(Size size) => null;
	}
}
