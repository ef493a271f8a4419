/*
 * Declares two asynchronous calls keyed by a game id: one fetches the user's activity challenge
 * state, and the other triggers a recalculation that returns no data.
 */
using Slots.Common.API.Model.ActivityChallenge;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IActivityChallengeApi
    {
        Task<ActivityChallengeResponse> GetActivityChallengeUserState(string gameId);
        Task RecalculateHappinessMeter(string gameId);
    }
}
