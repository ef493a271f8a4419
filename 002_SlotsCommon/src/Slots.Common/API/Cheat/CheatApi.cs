/*
 * Sends a single daily-bonus cheat request as a POST to the Casino server with an empty-object
 * body. The method returns a plain Task, so callers only see whether the request finished or
 * failed, not its decoded result.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CheatApi : ApiBaseWithSessionCheck, ICheatApi
    {
        private readonly RpcAddress _dailyBonusAddress;

        public CheatApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Casino))
        {
            _dailyBonusAddress = CreateAddressPost("cheats/daily-bonus");
        }

        public Task SendDailyBonusCheatAsync()
        {
            return RequestConveyor.MakeRequestAsync<object>(_dailyBonusAddress, () => new object());
        }
    }
}
