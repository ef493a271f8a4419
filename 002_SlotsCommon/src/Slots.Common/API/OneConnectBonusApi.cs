/*
 * Reads a single amount from the one-connect bonus service through a GET address built once in the
 * constructor.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.OneConnectBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class OneConnectBonusApi : ApiBaseWithSessionCheck
    {
        private readonly RpcAddress _amountAddress;

        public OneConnectBonusApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.OneConnectBonus))
        {
            _amountAddress = CreateAddressGet("amount");
        }

        public Task<OneConnectAmountResponse> GetAmountAsync()
        {
            // Although the body is empty, it goes through JsonConvert.SerializeObject, which
            // renders an empty anonymous object as "{}". It is sent with the JSON content type.
            return RequestConveyor.MakeRequestAsync<OneConnectAmountResponse>(_amountAddress,
                () => new { },
                JsonConvert.SerializeObject, Slots.Common.Helpers.Json.JsonProvider.CONTENT_TYPE_JSON);
        }
    }
}
