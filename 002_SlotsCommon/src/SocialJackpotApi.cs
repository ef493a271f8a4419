/*
 * Fetches social jackpot info from the SocialJackpot server type. The "jackpots/info" address is
 * built once in the constructor and reused by every GetJackpotsAsync call, which sends an empty
 * object as its request payload.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SocialJackpot.Response;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class SocialJackpotApi : ApiBaseWithSessionCheck, ISocialJackpotApi
    {
        private readonly RpcAddress _getJackpotsInfo;

        public SocialJackpotApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SocialJackpot))
        {
            _getJackpotsInfo = CreateAddressGet("jackpots/info");
        }

        public Task<SocialJackpotResponse> GetJackpotsAsync() => 
            RequestConveyor.MakeRequestAsync<SocialJackpotResponse>(_getJackpotsInfo, () => new object());
    }
}
