/*
 * Async contract that lists active tournaments, runs one and reads its rewards, with each run
 * identified by a runId string.
 */
using Slots.Common.API.Model;
using Slots.Common.API.Model.Tournaments;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITournamentsApi {
    Task<ActiveTournamentsResponse> GetActiveTournaments();
    Task<ServerResponseBase> RunActiveTournament(string runId);
    Task<TournamentsRewardsResponse> GetTournamentsRewards(string runId);
  }
}
