/*
 * Presents a legions reward-recovery bonus as an inbox item. It is built from a
 * LegionsGeneralBonusDto and the user's first name. Bonus id, bonus type, user place and legion
 * rank are read from the DTO on access. InboxId is copied from the DTO's bonus id at construction.
 * Items are equal on id and state, and sort by id.
 */
using Monosyne;
using Slots.Common.Lobby.Model;

namespace Slots.Common.Entities.Inbox
{
    public class LegionsRewardRecoveryInboxEntity : IInboxEntity
    {
        private readonly LegionsGeneralBonusDto _generalBonusDto;

        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public int BonusId => _generalBonusDto.BonusId;
        public int BonusTypeId => _generalBonusDto.BonusTypeId;
        public int UserPlace => _generalBonusDto.UserPlace;
        /// <summary>
        /// Reads the same DTO field as UserPlace.
        /// </summary>
        public int UserRacePlace => _generalBonusDto.UserPlace;
        public int LegionRank => _generalBonusDto.LegionRank;

        public LegionsRewardRecoveryInboxEntity(LegionsGeneralBonusDto generalBonusDto, string userFirstName)
        {
            _generalBonusDto = generalBonusDto;
            // Copies the int BonusId into the long InboxId once; later reads of BonusId still go
            // to the DTO.
            InboxId = generalBonusDto.BonusId;
            Name = userFirstName;
        }

        public bool Equals(IInboxEntity other)
        {
            // other must be non-null. An item of any other type with the same id and state counts
            // as equal.
            return InboxId == other.InboxId && State == other.State;
        }

        public int CompareTo(IInboxEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public string GetAvatarUri(Size size) => null;
    }
}
