/*
 * Presents a game-room token bonus as an inbox item. Text, title, item id, bonus id and the
 * ActiveTo time are read from the DTO on access. InboxId is copied from the bonus id at
 * construction. Items are equal on id and state, and sort by id.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using System;

namespace Slots.Common.Entities.Inbox
{
    public class GameRoomTokensInboxEntity : IInboxEntity
    {
        private readonly InboxGameRoomTokenDto _inboxTokenDto;

        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public string Text => _inboxTokenDto.Text;
        public string Title => _inboxTokenDto.Title;
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }
        public int ItemId => _inboxTokenDto.ItemId;
        public int BonusId => _inboxTokenDto.BonusId;
        public DateTime ActiveTo => _inboxTokenDto.ActiveTo;

        public GameRoomTokensInboxEntity(InboxGameRoomTokenDto gameRoomBonusDto)
        {
            _inboxTokenDto = gameRoomBonusDto;
            // Copies BonusId into InboxId once; the BonusId property keeps reading the DTO.
            InboxId = gameRoomBonusDto.BonusId;
        }

        public bool Equals(IInboxEntity other)
        {
            // other must be non-null. Items of other types with matching id and state count as
            // equal.
            return InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            // Ascending by InboxId; other must be non-null.
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
