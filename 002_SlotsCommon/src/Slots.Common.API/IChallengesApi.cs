/*
 * Challenge API calls that fetch available challenges, get the status for an optional challenge
 * group and create challenges, all asynchronously.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model;

using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API
{
    public interface IChallengesApi
    {
        Task<ChallengesDto> GetAvailableChallenges();

        Task<ChallengeStatusDto> ChallengeTypeStatus(ChallengesGroup? challengeGroup);

        Task<ApiCommunication.Network.UniformResponse<ServerResponseBase>> CreateChallenges();
    }
}
