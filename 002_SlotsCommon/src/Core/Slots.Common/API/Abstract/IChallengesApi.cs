/*
 * Extends IChallengesApiBase with asynchronous calls for challenge status by an optional group,
 * challenge creation, and badges for the current user or another user by id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API.Abstract
{
    public interface IChallengesApi : IChallengesApiBase
    {
        Task<ChallengeStatusDto> ChallengeTypeStatusAsync(ChallengesGroup? challengeGroup);

        Task<ServerResponseBase> CreateChallengesAsync();

        Task<SelfBadgeInfo[]> GetSelfBadgesAsync();

        Task<UserBadgesResponse> GetUserBadgesAsync(long userId);
    }
}
