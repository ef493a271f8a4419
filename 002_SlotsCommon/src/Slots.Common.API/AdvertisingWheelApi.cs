/*
 * Client for the advertising wheel endpoints. It reads ad info and the reward config through GET
 * requests whose authentication travels in the request object. It creates transactions and grants
 * rewards through POST requests whose user and session sit in the URL, while a JSON body carries
 * the payload. The two POST addresses are cached fields that AuthenticateAddress refreshes on each
 * call.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Advertising.Wheel;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class AdvertisingWheelApi : AuthenticatedApi, IAdvertisingWheelApi
    {
        private readonly RpcAddress _getAdvertisingInfoAddress;
        private readonly RpcAddress _getAdvertisingWheelRewardConfigAddress;

        // user ID and session ID are in the URL
        private RpcAddress _createTransactionAddress;

        // user ID and session ID are in the URL
        private RpcAddress _grantAdvertisingWheelRewardAddress;

        public AdvertisingWheelApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) 
            : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.AdvertisingService))
        {
            _getAdvertisingInfoAddress = CreateAddressGet("v2/info");
            _getAdvertisingWheelRewardConfigAddress = CreateAddressGet("v2/transaction/reward/config");
        }

        public Task<AdvertisingInfoResponse> GetAdvertisingInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<AdvertisingInfoResponse>(_getAdvertisingInfoAddress, CreateAuthenticatedRequest);
        }

        public Task<AdvertisingTransactionResponse> CreateAdvertisingTransactionAsync(string transactionKey, string placement, bool respin = false)
        {
            // Refreshes the cached address if the session's user ID or session ID changed since
            // the last call.
            AuthenticateAddress("v2/transaction", ref _createTransactionAddress, CreateAddressPost);

            // respin defaults to false, so callers that omit it send a plain transaction request
            // in the same JSON shape.
            return RequestConveyor.MakeRequestAsync<AdvertisingTransactionResponse>(_createTransactionAddress, 
                () => new AdvertisingTransactionRequest(placement, transactionKey, respin), JsonConvert.SerializeObject, "application/json");
        }

        public Task<AdvertisingWheelRewardConfigResponse> GetAdvertisingWheelRewardConfigAsync(string transactionKey)
        {
            // The transaction key is set inside the init callback, after the user and session
            // fields have been filled.
            return RequestConveyor.MakeRequestAsync<AdvertisingWheelRewardConfigResponse>(_getAdvertisingWheelRewardConfigAddress, 
                () => CreateAuthenticatedRequest<AdvertisingWheelRewardConfigRequest>(r => r.tranKey = transactionKey));
        }

        public Task<object> TryGrantAdvertisingWheelRewardAsync(string transactionKey)
        {
            AuthenticateAddress("v2/transaction/reward/grant", ref _grantAdvertisingWheelRewardAddress, CreateAddressPost);

            // Applied on every call after the session check, so an address that
            // AuthenticateAddress has just rebuilt also carries the null-data expectation before
            // it is used.
            _grantAdvertisingWheelRewardAddress = _grantAdvertisingWheelRewardAddress.WithExpectNullData();

            // Typed as object because the grant's reply data is not read here.
            return RequestConveyor.MakeRequestAsync<object>(_grantAdvertisingWheelRewardAddress, 
                () => new AdvertisingWheelGrantRewardRequest { tranKey = transactionKey }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
