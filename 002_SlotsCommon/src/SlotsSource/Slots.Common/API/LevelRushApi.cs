/*
 * Fetches level rush challenge info from the level rush server, using one GET address built in the
 * constructor and an empty request object.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.LevelRush;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class LevelRushApi : ApiBaseWithSessionCheck, ILevelRushApi
    {
        private readonly RpcAddress _levelRushRpcAddress;

        public LevelRushApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.LevelRush))
        {
            // The path keeps its trailing slash, "challenge/", exactly as written.
            _levelRushRpcAddress = CreateAddressGet("challenge/");
        }

        public Task<LevelRushChallengeInfoResponse> GetLevelRushChallengeInfo()
        {
            return RequestConveyor.MakeRequestAsync<LevelRushChallengeInfoResponse>(
                _levelRushRpcAddress,
                () => new object()
            );
        }
    }
}
