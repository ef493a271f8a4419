/*
 * Implements the progressive chest calls on top of the session-checked request conveyor. The
 * constructor builds, through the base class helpers, a GET address for the info method and a POST
 * address for the claim method, tied to a communicator tagged with the progressive chest server
 * type. Each public method then sends a form-encoded request to its stored address and
 * deserializes the reply as a ProgressiveChestConfigResponse.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Playtika.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class CollectiblesProgressiveChestApi : ApiBaseWithSessionCheck, ICollectiblesProgressiveChestApi
    {
        private const string GetConfigsMethod = "info";
        private const string PostClaimMethod= "claim";
        
        private readonly RpcAddress _getAllConfigsAddress;
        private readonly RpcAddress _postClaimAddress;
        
        public CollectiblesProgressiveChestApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
            new EmptyServerCommunicator(ServerType.ProgressiveChest))
        {
            _getAllConfigsAddress = CreateAddressGet(GetConfigsMethod);
            _postClaimAddress = CreateAddressPost(PostClaimMethod);
        }
        
        public Task<ProgressiveChestConfigResponse> GetAllConfigsAsync()
        {
            return RequestConveyor.MakeRequestAsync<ProgressiveChestConfigResponse>(
                _getAllConfigsAddress,
                () => new { },
                contentType: HttpContentType.X_WWW_FORM_URLENCODED);
        }

        public Task<ProgressiveChestConfigResponse> PostClaimAsync()
        {
            // The claim request is built exactly like the info request, with an empty anonymous
            // payload, so the two calls differ only in address and HTTP verb.
            return RequestConveyor.MakeRequestAsync<ProgressiveChestConfigResponse>(
                _postClaimAddress,
                () => new { },
                contentType: HttpContentType.X_WWW_FORM_URLENCODED);
        }
    }
}
