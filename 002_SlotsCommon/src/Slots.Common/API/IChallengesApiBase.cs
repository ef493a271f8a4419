using System.Threading.Tasks;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API
{
    public interface IChallengesApiBase
    {
        /// <summary>
        /// Gets all available challenges for current user.
        /// </summary>
        Task<ChallengesDto> GetAllAvailableChallengesAsync();

        /// <summary>
        /// Gets available challenge by challenge group for current user.
        /// </summary>
        Task<ChallengesDto> GetAvailableChallengeAsync(ChallengesGroup challengeGroup);
    }
}
