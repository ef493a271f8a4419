/*
 * Reads the user's cashback status and balance from the Cashback server with two independent GETs
 * whose addresses are built once in the constructor. Each call sends an empty-object body through
 * the session-checking conveyor and returns its task directly. The class shares no state beyond
 * those addresses, so the calls may come in any order.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Cashback;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CashbackApi : ApiBaseWithSessionCheck, ICashbackApi
    {
        private readonly RpcAddress _getCashbackStatusAddress;
        private readonly RpcAddress _getCashbackBalanceAddress;

        public CashbackApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Cashback))
        {
            _getCashbackStatusAddress = CreateAddressGet("status");
            _getCashbackBalanceAddress = CreateAddressGet("balance");
        }

        /// <summary>
        /// The two methods differ only in address and response type.
        /// </summary>
        public Task<CashbackStatusResponse> GetCashbackStatusAsync()
        {
            return RequestConveyor.MakeRequestAsync<CashbackStatusResponse>(_getCashbackStatusAddress, () => new object());
        }

        public Task<CashbackBalanceResponse> GetCashbackBalanceAsync()
        {
            return RequestConveyor.MakeRequestAsync<CashbackBalanceResponse>(_getCashbackBalanceAddress, () => new object());
        }
    }
}
