/*
 * Base for challenge items in the inbox, forwarding id, asset id, type, name, description,
 * remaining date, progress, completion and coin prize to an IInboxChallengeInfo. It has no stored
 * state of its own. State always reads None and ignores assignments, and Value is always 0.
 * Challenges are equal on InboxId alone and sort by id among themselves.
 */
using System;
using Monosyne;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.Entities.Inbox
{
    public abstract class InboxChallengeEntity : IInboxChallengeEntity
    {
        private readonly IInboxChallengeInfo _info;

        public long InboxId => _info.Id;
        public long AssetId => _info.AssetId;
        public ChallengeType ChallengeType => _info.ChallengeType;
        public bool IsAppliedByUser => false;
        public string Name => _info.Name;
        public string Description => _info.Description;
        public DateTime? DateRemaining => _info.DateRemaining;
        public string Progress => _info.Progress;
        public bool Completed => _info.Completed;
        public double CoinsPrize => _info.CoinsPrize;
        public string SenderId => null;
        /// <summary>
        /// The empty setter discards any value, so State cannot leave None.
        /// </summary>
        public InboxItemState State { get => InboxItemState.None; set { } }
        public double Value => 0;

        protected InboxChallengeEntity(IInboxChallengeInfo info)
        {
            _info = info;
        }

        private int CompareToInternal(InboxChallengeEntity other)
        {
            return InboxId.CompareTo(other.InboxId);
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is InboxChallengeEntity)
            {
                // Challenge ids 4 and 8: the one with 4 gets a negative result and sorts first.
                return CompareToInternal((InboxChallengeEntity)other);
            }

            // Any non-challenge item, or null, gets -1.
            return -1;
        }

        private bool EqualsInternal(InboxChallengeEntity other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Only the id matters here; state and value are not compared.
            return InboxId == other.InboxId;
        }

        public bool Equals(IInboxEntity other)
        {
            // Any non-challenge item, or null, gives false.
            return other is InboxChallengeEntity && EqualsInternal((InboxChallengeEntity)other);
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }
    }
}
