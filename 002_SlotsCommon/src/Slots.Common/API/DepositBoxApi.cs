/*
 * Reads and breaks the user's deposit box on the deposit-box server, with both addresses created
 * once in the constructor. Reading uses GET and breaking uses POST; each sends an empty body, and
 * both return the same DepositBoxResponse shape.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.DepositBox;
using Slots.Common.API.Abstract;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class DepositBoxApi : ApiBaseWithSessionCheck, IDepositBoxApi
    {
        private readonly RpcAddress _getDepositBoxAddress;
        private readonly RpcAddress _breakDepositBoxAddress;

        public DepositBoxApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.DepositBox))
        {
            _getDepositBoxAddress = CreateAddressGet("public/deposit-box");
            _breakDepositBoxAddress = CreateAddressPost("public/deposit-box-break");
        }

        public Task<DepositBoxResponse> GetDepositBoxAsync()
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<DepositBoxResponse>(
                _getDepositBoxAddress, () => new
                {
                });
        }

        /// <summary>
        /// It returns the same response type as the read call, so callers can handle both results
        /// the same way.
        /// </summary>
        public Task<DepositBoxResponse> BreakDepositBoxAsync()
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<DepositBoxResponse>(
                _breakDepositBoxAddress, () => new
                {
                });
        }
    }
}
