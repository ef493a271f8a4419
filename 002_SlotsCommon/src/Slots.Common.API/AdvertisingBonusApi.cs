/*
 * Client for the rewarded-video endpoints of the advertising service. It has a GET for video info
 * that sends an authenticated request built from the session, and a POST that creates a
 * transaction with the user and session in the query string and a JSON body. The transaction
 * address is built lazily through AuthenticateAddress, so it follows whatever session is current
 * when the call is made.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.Advertising.Bonus;

namespace Slots.Common.API
{
    public class AdvertisingBonusApi : AuthenticatedApi, IAdvertisingBonusApi
    {
        private readonly RpcAddress _getAvailableVideoInfo;

        // user ID and session ID are in the URL
        private RpcAddress _createTransaction;

        public AdvertisingBonusApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor,
            new EmptyServerCommunicator(ServerType.AdvertisingService))
        {
            _getAvailableVideoInfo = CreateAddressGet("info");
        }

        public Task<RewardedVideoInfoResponse> GetRewardedVideoInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<RewardedVideoInfoResponse>(_getAvailableVideoInfo,
                CreateAuthenticatedRequest);
        }

        public Task<RewardedVideoTransactionResponse> CreateRewardedVideoTransactionAsync(string transactionKey, string placement)
        {
            // Rebuilds the cached address only when the session-specific URL has changed. On the
            // first call the field is null, so the address is always built.
            AuthenticateAddress("transaction", ref _createTransaction, CreateAddressPost);

            return RequestConveyor.MakeRequestAsync<RewardedVideoTransactionResponse>(_createTransaction, 
                () => new RewardedVideoTransactionRequest(placement, transactionKey), JsonConvert.SerializeObject, "application/json");
        }
    }
}
