using System.Threading.Tasks;
using Slots.Common.API.Model.InfinityChallenge;

namespace Slots.Common.API.Abstract
{
    /// <summary>
    /// The infinity challenges' server: the state of a challenge reward of the given type.
    /// </summary>
    public interface IInfinityChallengesApi
    {
        Task<InfinityChallengeRewardStateResponse> GetInfinityChallengeRewardState(string rewardType);
    }
}
