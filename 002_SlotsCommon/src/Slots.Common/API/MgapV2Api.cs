/*
 * Calls the MgapV2 service to read game multipliers, play a mini game and cancel a purchase. All
 * three addresses are created in the constructor. Only the multipliers address is mutable, and it
 * may be recreated just before use.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.MgapV2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MgapV2Api : ApiBaseWithSessionCheck, IMgapV2Api
    {
        private const string GameMultipliersMethod = "game/multipliers";

        /// <summary>
        /// Not readonly, so GetMultipliersAsync can replace it.
        /// </summary>
        private RpcAddress _getMultipliers;
        private readonly RpcAddress _play;
        private readonly RpcAddress _delete;


        public MgapV2Api(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.MgapV2))
        {
            _getMultipliers = CreateAddressGet(GameMultipliersMethod);
            _play = CreateAddressPostWithQueryString("game/play");
            _delete = CreateAddressPostWithQueryString("purchase/disable");
        }

        public Task<GetMultipliersResponse> GetMultipliersAsync()
        {
            // Rebuilds the address when the field is null or its RpcMethod no longer equals
            // "game/multipliers". Otherwise the address from the constructor is reused.
            if (_getMultipliers?.RpcMethod != GameMultipliersMethod)
            {
                _getMultipliers = CreateAddressGet(GameMultipliersMethod);
            }

            return RequestConveyor.MakeRequestAsync<GetMultipliersResponse>(_getMultipliers,
                () => new { }, null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// miniGameId is a double and goes into the body unchanged.
        /// </summary>
        public Task<MgapPlayResponse> PlayAsync(double miniGameId)
        {
            return RequestConveyor.MakeRequestAsync<MgapPlayResponse>(_play,
                () => new MgapPlayRequest {miniGameId = miniGameId}, null, JsonProvider.CONTENT_TYPE_FORM);
        }


        /// <summary>
        /// The response is read as object and the returned Task carries no result, so callers only
        /// learn of completion or failure.
        /// </summary>
        public Task CancelPurchase(double sourceTransactionTicket)
        {
            return RequestConveyor.MakeRequestAsync<object>(_delete,
            () => new MgapCancelRequest
                {
                    sourceTransactionTicket = sourceTransactionTicket
                },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
