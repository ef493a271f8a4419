/*
 * Inbox game room token: an item id, an ActiveTo DateTime, and a title and text.
 */
using System;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class InboxGameRoomTokenDto : InboxBonusDto
    {
        public int ItemId { get; set; }
        public DateTime ActiveTo { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }
}
