/*
 * Calls the PrizePursuit server at two fixed addresses created once in the constructor. One is a
 * GET that reads all configs and the other is a POST that claims. Both send an empty anonymous
 * body.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PrizePursuit;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class PrizePursuitApi : ApiBaseWithSessionCheck, IPrizePursuitApi
    {
        private readonly RpcAddress _getAllConfigsAddress;
        private readonly RpcAddress _postClaimAddress;

        private const string GetConfigsMethod = "info";
        private const string PostClaimMethod = "claim";

        public PrizePursuitApi(IRequestConveyorWithSessionCheck requestConveyor) : 
            base(requestConveyor, new EmptyServerCommunicator(ServerType.PrizePursuit))
        {
            _getAllConfigsAddress = CreateAddressGet(GetConfigsMethod);
            _postClaimAddress = CreateAddressPost(PostClaimMethod);
        }

        public Task<PrizePursuitConfigResponse> GetAllConfigsAsync()
        {
            return RequestConveyor.MakeRequestAsync<PrizePursuitConfigResponse>(_getAllConfigsAddress,
                () => new { });
        }

        /// <summary>
        /// The claim POST is typed to return the same PrizePursuitConfigResponse as the read. A
        /// caller therefore gets config data back from the claim without a second request.
        /// </summary>
        public Task<PrizePursuitConfigResponse> PostClaimAsync()
        {
            return RequestConveyor.MakeRequestAsync<PrizePursuitConfigResponse>(_postClaimAddress,
                () => new { });
        }
    }
}
