/*
 * Async contract for tournament player lists and score configuration, all keyed by runId.
 */
using Slots.Common.API.Model.Tournaments;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITournamentsV2Api {
    /// <summary>
    /// Takes counts named above and below, while the next method pages with offset and limit. Both
    /// return the same response type.
    /// </summary>
    Task<TournamentsPlayersWithRewardsResponse> GetBoardWindowPlayers(string runId, int above, int below);
    Task<TournamentsPlayersWithRewardsResponse> GetPlayersWithRewards(string runId, int offset, int limit);
    Task<TournamentsTriggerScoreResponse> GetScoreConfiguration(string runId);
  }
}
