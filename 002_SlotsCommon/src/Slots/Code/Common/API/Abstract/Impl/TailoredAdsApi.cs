/*
 * Reads and sets the user's tailored ads agreement on the same "agreement" path, reading with GET
 * and setting with POST. Both calls return TailoredAdsAgreementResponse.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.TailoredAds;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TailoredAdsApi : ApiBaseWithSessionCheck, ITailoredAdsApi
    {
        private readonly RpcAddress _getAgreementAddress;
        /// <summary>
        /// Not readonly, because it is created lazily on the first SetStatusAsync call rather than
        /// in the constructor.
        /// </summary>
        private RpcAddress _setAgreementAddress;

        public TailoredAdsApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.TailoredAds))
        {
            _getAgreementAddress = CreateAddressGet("agreement");
        }

        public Task<TailoredAdsAgreementResponse> GetStatusAsync()
        {
            return RequestConveyor.MakeRequestAsync<TailoredAdsAgreementResponse>(_getAgreementAddress,
                () => new object());
        }

        public Task<TailoredAdsAgreementResponse> SetStatusAsync(long? configId, bool accepted)
        {
            const string addressString = "agreement";
            // The path is a constant, so this comparison is true only while the field is null, and
            // the POST address is built once.
            if (_setAgreementAddress?.RpcMethod != addressString)
            {
                _setAgreementAddress = CreateAddressPost(addressString);
            }
            
            // Sends the set request as JSON, built from the config id (which may be null) and the
            // accepted flag.
            return RequestConveyor.MakeRequestAsync<TailoredAdsAgreementResponse>(_setAgreementAddress,
                () => new TailoredAdsSetAgreementRequest(configId, accepted),
                JsonConvert.SerializeObject, "application/json");
        }
    }
}
