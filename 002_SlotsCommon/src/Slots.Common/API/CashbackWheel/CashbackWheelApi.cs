/*
 * Drives the cashback wheel on its own server: one GET reads the user's wheel state, and three
 * POSTs send the spin, cooldown and collect actions. All four addresses are built once in the
 * constructor, and every method sends an empty-object body, so each action is identified only by
 * the path it posts to. The class keeps no state of its own and enforces no order among spin,
 * cooldown and collect; if the server needs a given order, callers must keep it.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.CashbackWheel;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CashbackWheelApi : ApiBaseWithSessionCheck, ICashbackWheelApi
    {
        private readonly RpcAddress _getCashbackWheelStateAddress;
        private readonly RpcAddress _postCashbackWheelAddress;
        private readonly RpcAddress _postCashbackWheelCooldownAddress;
        private readonly RpcAddress _postCashbackWheelCollectAddress;

        public CashbackWheelApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.CashbackWheel))
        {
            _getCashbackWheelStateAddress = CreateAddressGet("userstate");
            _postCashbackWheelAddress = CreateAddressPost("spin");
            _postCashbackWheelCooldownAddress = CreateAddressPost("cooldown");
            _postCashbackWheelCollectAddress = CreateAddressPost("collect");
        }

        public Task<CashbackWheelStateResponse> GetCashbackWheelState()
        {
            return RequestConveyor.MakeRequestAsync<CashbackWheelStateResponse>(_getCashbackWheelStateAddress, () => new object());
        }

        public Task<CashbackWheelSpinResultResponse> SpinCashbackWheel()
        {
            return RequestConveyor.MakeRequestAsync<CashbackWheelSpinResultResponse>(_postCashbackWheelAddress, () => new object());
        }

        /// <summary>
        /// Cooldown and collect both decode into the same status-update response type.
        /// </summary>
        public Task<CashbackWheelStatusUpdateResponse> SetCooldownStatus()
        {
            return RequestConveyor.MakeRequestAsync<CashbackWheelStatusUpdateResponse>(_postCashbackWheelCooldownAddress, () => new object());
        }

        public Task<CashbackWheelStatusUpdateResponse> SetCollectStatus()
        {
            return RequestConveyor.MakeRequestAsync<CashbackWheelStatusUpdateResponse>(_postCashbackWheelCollectAddress, () => new object());
        }
    }
}
