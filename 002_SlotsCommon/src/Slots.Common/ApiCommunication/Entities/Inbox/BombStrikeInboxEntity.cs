/*
 * Adapts a BombStrikeBonusDto to the IInboxEntity interface so it can be listed, compared and
 * ordered with other inbox items. Its identity is the bonus id, and State is its only writable
 * part.
 */
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox
{
    public class BombStrikeInboxEntity : IInboxEntity
    { 
        public BombStrikeBonusDto BonusDto { get; }
        
        /// <summary>
        /// Two entities built from DTOs with the same BonusId share an InboxId.
        /// </summary>
        public long InboxId => BonusDto.BonusId;

        public string SenderId { get; }
        
        public string Name { get; }
        
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
        
        public BombStrikeInboxEntity(BombStrikeBonusDto bonusDto, string userFirstName)
        {
            BonusDto = bonusDto;
            State = InboxItemState.None;
            Name = userFirstName;
        }

        public int CompareTo(IInboxEntity other)
        {
            // Returns -1 for any entity of another type, so this item sorts before it; two
            // bomb-strike items are ordered by InboxId ascending.
            return other is BombStrikeInboxEntity otherDto ? CompareToInternal(otherDto) : -1;
        }
 
	    private int CompareToInternal(BombStrikeInboxEntity other)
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

            // Name and the DTO itself are ignored here: ids, states and values must all match.
            return InboxId == other.InboxId && State == other.State && Value == other.Value;
        }
    }
}
