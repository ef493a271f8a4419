/*
 * Inbox entry that carries external bonus game data; only State can change after construction.
 */
using Monosyne;
using Slots.Common.ExternalBonus;

namespace Slots.Common.Entities.Inbox.ExternalBonusGame
{
    public class InboxExternalBonusGameEntity : IInboxExternalBonusGameEntity
    {
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public BonusGameData GameData { get; }

        public InboxExternalBonusGameEntity(BonusGameData data)
        {
           GameData = data;
        }
        
        public string GetAvatarUri(Size size) => null;
        
        public bool Equals(IInboxEntity other)
        {
            if (other == null)
                return false;

            var otherGame = other as InboxExternalBonusGameEntity;
            // Matches only another entry of this type with the same inbox id, state and game uid;
            // two entries that both lack game data count as equal on that part.
            return otherGame != null && InboxId == other.InboxId && State == other.State && GameData?.GameUid == otherGame.GameData?.GameUid;
        }

        /// <summary>
        /// Orders by inbox id and needs a non-null argument.
        /// </summary>
        public int CompareTo(IInboxEntity other) => InboxId.CompareTo(other.InboxId);
    }
}
