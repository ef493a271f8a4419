/*
 * Fetches booster indicators for a set of feature ids with one GET call, sending the ids inside a
 * request object that a lambda builds whenever the conveyor asks for the body.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoosterIndicator;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class BoosterIndicatorApi : ApiBaseWithSessionCheck, IBoosterIndicatorApi
    {
        private const string RelativeAddressState = "booster-indicators";

        private readonly RpcAddress _getBoosterIndicatorsAddress;

        public BoosterIndicatorApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.BoosterIndicator))
        {
            _getBoosterIndicatorsAddress = CreateAddressGet(RelativeAddressState);
        }

        public Task<BoosterIndicatorResponse> GetBoosterIndicatorsAsync(string[] featureIds)
        {
            // The lambda captures the caller's array reference, not a copy, so any change the
            // caller makes to that array before the body is built shows up in the request.
            return RequestConveyor.MakeRequestAsync<BoosterIndicatorResponse>(_getBoosterIndicatorsAddress, () => new BoosterIndicatorRequest
            {
                featureIds = featureIds
            });
        }
    }
}
