/*
 * Exposes a ScratchCardInboxBonusDto as an inbox item, reading most values live from the wrapped
 * DTO. It adds the album id passed in and the client-side State and IsClaimed flags.
 */
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class ScratchCardInboxEntity : IInboxEntity
    {
        private readonly ScratchCardInboxBonusDto _inboxBonus;
        private InboxItemState _inboxItemState;

        public long InboxId => _inboxBonus.BonusId;
        public int BonusTypeId => _inboxBonus.BonusTypeId;
        public string SenderId => null;
        public string Name { get; private set; }
        public string SenderName => _inboxBonus.SenderName;
        public InboxItemState State { get; set; }
        public double Value { get; }
        /// <summary>
        /// True only while State is still None, so changing State flips it.
        /// </summary>
        public bool IsAppliedByUser => State == InboxItemState.None;
        public string Text => _inboxBonus.MessageTemplate;
        public string ImageUrl => _inboxBonus.ImageUrl;
        /// <summary>
        /// Same bonus id as InboxId, but as the DTO's int rather than widened to long.
        /// </summary>
        public int BonusId => _inboxBonus.BonusId;
        public int CurrentAlbumId { get; }
        public bool IsClaimed { get; set; }

        public ScratchCardInboxEntity(ScratchCardInboxBonusDto inboxBonus, int currentAlbumId)
        {
            _inboxBonus = inboxBonus;
            CurrentAlbumId = currentAlbumId;
            State = InboxItemState.None;
        }

        public bool Equals(IInboxEntity other)
        {
            // Only id and state decide equality; a null other gives false.
            return other != null && InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // Orders by InboxId ascending; other must not be null.
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
