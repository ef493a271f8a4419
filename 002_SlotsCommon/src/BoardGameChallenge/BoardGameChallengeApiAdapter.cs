/*
 * Adapts the single-challenge board game API to IChallengesApiBase by wrapping the one Challenge
 * the server returns in a one-element ChallengesDto list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API
{
    public class BoardGameChallengeApiAdapter : IChallengesApiBase
    {
        private readonly IBoardGameChallengesApi _boardGameChallengesApi;

        public BoardGameChallengeApiAdapter(IBoardGameChallengesApi boardGameChallengesApi)
        {
            _boardGameChallengesApi = boardGameChallengesApi;
        }

        public async Task<ChallengesDto> GetAllAvailableChallengesAsync()
        {
            var challenge = await _boardGameChallengesApi.GetAvailableChallengesAsync();
            return new ChallengesDto
            {
                challenges = new List<Challenge> {challenge}
            };
        }

        /// <summary>
        /// The group argument is ignored: every group gets the same one-element list from a fresh
        /// request.
        /// </summary>
        public Task<ChallengesDto> GetAvailableChallengeAsync(ChallengesGroup challengeGroup)
        {
            return GetAllAvailableChallengesAsync();
        }
    }
}
