/*
 * Async contract that reads an infinity challenge reward state selected by a reward type string.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.InfinityChallenge;

namespace Slots.Common.API
{
    public interface IBoardGameApi
    {
        Task<InfinityChallengeRewardStateResponse> GetInfinityChallengeRewardState(string rewardType);
    }
}
