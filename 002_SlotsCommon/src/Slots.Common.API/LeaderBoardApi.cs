/*
 * Client that reads the leaderboard through one cached GET address on the leaderboard service.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.LobbyService.HighScores;

namespace Slots.Common.API
{
    public class LeaderBoardApi : AuthenticatedApi
    {
        private readonly RpcAddress _leaderBoardAddress;

        public LeaderBoardApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.LeaderBoard))
        {
            // Marked to expect null data, in addition to the non-success-status flag that every
            // ApiBase address has. Calls go through the conveyor's exception-wrapping path and
            // yield an array of entries.
            _leaderBoardAddress = CreateAddressGet("leaders").WithExpectNullData();
        }

        public Task<LeaderBoardDto[]> GetLeaderBoardAsync() {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<LeaderBoardDto[]>(_leaderBoardAddress, CreateAuthenticatedRequest);
        }
	}
}
