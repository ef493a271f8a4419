/*
 * Fetches the single infinity challenge from the board game challenges server with one GET
 * request. The address is created once in the constructor with WithExpectNullData. The request
 * body is an empty object sent as form content, so the call carries no parameters.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Challenges;
using Slots.Common.Network;
using Slots.Common.API.Abstract;

namespace Slots.Common.API
{
    public class BoardGameChallengeApi : ApiBaseWithSessionCheck, IBoardGameChallengesApi
    {
        public BoardGameChallengeApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) 
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.BoardGameChallenges))
        {
            _getInfinityChallengeInfoRpsAddress = CreateAddressGet("challenges/infinity").WithExpectNullData();
        }
        
        public Task<Challenge> GetAvailableChallengesAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenge>(
                _getInfinityChallengeInfoRpsAddress, 
                () => new object(), 
                contentType: Communication.FormContentType
            );
        }

        private readonly RpcAddress _getInfinityChallengeInfoRpsAddress;
    }
}
