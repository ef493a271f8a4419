/*
 * Reads the loyalty-store token info from the payment benefits service through one GET address
 * built in the constructor. The caller can tie the request task to a cancellation token.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Helpers;
using Slots.Common.Network;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace Slots.Common.API
{
    public class PaymentBenefitsApi : ApiBaseWithSessionCheck
    {
        private const string TogaTokensInfoEndpoint = "loyalty-store/info";

        private readonly RpcAddress _togaTokensInfoAddress;
        
        public PaymentBenefitsApi(IRequestConveyorWithSessionCheck requestConveyor) : 
            base(requestConveyor, new BaseServerCommunicator(ServerType.PaymentBenefits))
        {
            _togaTokensInfoAddress = CreateAddressGet(TogaTokensInfoEndpoint);
        }

        public Task<TogaTokensInfoDto> GetTogaTokensInfoAsync(CancellationToken token)
        {
            // WithCancellation wraps the task returned by MakeRequestAsync. The conveyor itself
            // never receives the token.
            return RequestConveyor.MakeRequestAsync<TogaTokensInfoDto>(_togaTokensInfoAddress,
                () => new { }, null, JsonProvider.CONTENT_TYPE_FORM).WithCancellation(token);
        }
    }
}
