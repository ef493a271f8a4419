/*
 * Lists active tournaments, starts a run by id, and reads the user's rewards for a run. The
 * active-runs address is fixed at construction. The run and rewards addresses include the run id
 * and are rebuilt on every call, overwriting the field each time.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Tournaments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class TournamentsApi : ApiBaseWithSessionCheck, ITournamentsApi
    {
        private readonly RpcAddress _activeTournaments;
        private RpcAddress _runTournament;
        private RpcAddress _tournamentsRewards;

        public TournamentsApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Tournaments))
        {
            _activeTournaments = CreateAddressGet("runs/active");
        }
        
        public Task<ActiveTournamentsResponse> GetActiveTournaments()
        {
            return RequestConveyor.MakeRequestAsync<ActiveTournamentsResponse>(_activeTournaments,
                () => new object());
        }

        public Task<ServerResponseBase> RunActiveTournament(string runId)
        {
            // For runId "abc" this posts to "runs/abc" and also sends the id in a JSON body. The
            // address is marked with WithExpectNullData, and the reply is read as
            // ServerResponseBase.
            _runTournament = CreateAddressPost("runs/" + runId).WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_runTournament,
                () => new TournamentsRunActiveContestRequest { runId = runId }, JsonConvert.SerializeObject, "application/json");
        }
        
        public Task<TournamentsRewardsResponse> GetTournamentsRewards(string runId)
        {
            _tournamentsRewards = CreateAddressGet("runs/" + runId + "/user/rewards");
            // A GET to "runs/{runId}/user/rewards" with an empty object, passed the JSON
            // serializer and the application/json media type, like the run call.
            return RequestConveyor.MakeRequestAsync<TournamentsRewardsResponse>(_tournamentsRewards,
                () => new object(), JsonConvert.SerializeObject, "application/json");
        }
    }
}
