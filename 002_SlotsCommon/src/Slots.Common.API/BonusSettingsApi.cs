/*
 * Client that asks the bonus service for super bonus settings. It uses a dedicated communicator, a
 * single cached POST address and the conveyor's exception-wrapping request call.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Monosyne.Common.Api;
using Monosyne.Ext;
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.API
{
    public class BonusSettingsApi : AuthenticatedApi
    {
        private readonly RpcAddress _megaBonusValuesAddress;

        public BonusSettingsApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new BonusSettingsServerCommunicator(ServerType.BonusService))
        {
            _megaBonusValuesAddress = CreateAddressPost("getBonusSettings.do");
        }

        public Task<SuperBonusInfoResponse> GetSuperBonusInfoAsync(BonusType bonusType)
        {
            // bonusType is turned into text by the String() extension and sent in bonusTypes,
            // alongside the session fields that Authenticate fills first.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<SuperBonusInfoResponse>(_megaBonusValuesAddress, 
                () => CreateAuthenticatedRequest<SuperBonusInfoRequest>(x => x.bonusTypes = bonusType.String()));
        }
    }
}
