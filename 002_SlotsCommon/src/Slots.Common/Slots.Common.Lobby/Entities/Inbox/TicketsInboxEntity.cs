/*
 * Inbox entry wrapping a tickets bonus DTO, with value, ticket amount, ticket value and package
 * type that callers set after construction. Its id comes from the DTO, and it has no sender or
 * avatar. Ordering puts it after promocode entries, by id among tickets entries, and ahead of
 * every other type.
 */
using Monosyne;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.Entities.Inbox.Promocodes;

namespace Slots.Common.Entities.Inbox
{
    public class TicketsInboxEntity : IInboxEntity
    {
        public TicketsBonusDto BonusDto { get; }

        public string Name { get; }

        public long PackageTypeId { get; set; }

        public long InboxId => BonusDto.BonusId;

        public string SenderId => null;

        public InboxItemState State { get; set; }

        /// <summary>
        /// Value stays 0 until it is set, and Equals compares it, so set it before comparing
        /// entries.
        /// </summary>
        public double Value { get; set; }

        public long TicketsAmount { get; set; }

        public long TicketsValue { get; set; }

        public bool IsAppliedByUser => State == InboxItemState.None;



        public TicketsInboxEntity(TicketsBonusDto bonusDto, string userFirstName)
        {
            BonusDto = bonusDto;
            State = InboxItemState.None;
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            
            // Checked first, so promocodes always sort ahead of tickets entries.
            if (other is PromocodeEntity)
            {
                return 1;
            }

            if (other is TicketsInboxEntity)
            {
                return CompareTo((TicketsInboxEntity)other);
            }

            // Every other type, and null, ranks after this entry.
            return -1;
        }
        public int CompareTo(TicketsInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public bool Equals(IInboxEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality uses id, state and value only; the ticket fields and package type are
            // ignored.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
