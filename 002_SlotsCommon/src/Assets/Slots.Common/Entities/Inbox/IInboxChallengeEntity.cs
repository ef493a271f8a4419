/*
 * Two challenge interfaces. IInboxChallengeInfo is a standalone read-only record with its own Id,
 * Name and Description. IInboxChallengeEntity extends IInboxEntity, which supplies its id and
 * name, and shares the asset, type, deadline, progress, completion and coin prize members.
 */
using System;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.Entities.Inbox
{
    public interface IInboxChallengeInfo
    {
        long Id { get; }
        long AssetId { get; }
        ChallengeType ChallengeType { get; }
        string Name { get; }
        string Description { get; }
        /// <summary>
        /// Nullable, so a challenge can carry no remaining date; Progress beside it is text, not a
        /// number.
        /// </summary>
        DateTime? DateRemaining { get; }
        string Progress { get; }
        bool Completed { get; }
        double CoinsPrize { get; }
    }


    public interface IInboxChallengeEntity : IInboxEntity
    {
        long AssetId { get; }
        ChallengeType ChallengeType { get; }
        DateTime? DateRemaining { get; }
        string Progress { get; }
        bool Completed { get; }
        double CoinsPrize { get; }
    }
}
