/*
 * Declares asynchronous quest calls: reading user and probability state, claiming a quest by int
 * id or the probability reward, and skipping a quest by long rule id.
 */
using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.Challenges2;

namespace Slots.Common.API.Abstract
{
    public interface IChallenges2Api
    {
        Task<Challenges2DataResponse> GetChallenges2UserStateAsync();

        Task<Challenges2ClaimResponse> PostChallenges2ClaimAsync(int questId);

        Task<Challenges2ProbabilityDataResponse> GetChallenges2ProbabilityStateAsync();

        Task<Challenges2ProbabilityClaimResponse> ClaimProbabilityAsync();

        Task<Challenges2SkipResponse> SkipQuestAsync(long ruleId);

        /// <summary>
        /// Returns a bare Task, so the regenerated quests are not part of its result.
        /// </summary>
        Task PostRegenerateQuestsAsync();
    }
}
