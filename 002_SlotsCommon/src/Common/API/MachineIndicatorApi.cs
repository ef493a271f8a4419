/*
 * Fetches public indicator state from the MachineIndicator server through one GET address, built
 * once in the constructor and reused by every call.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Progress;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MachineIndicatorApi: ApiBaseWithSessionCheck, IMachineIndicatorApi
    {
        private readonly RpcAddress _machineIndicatorAddress;

        public MachineIndicatorApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MachineIndicator))
        {
            _machineIndicatorAddress = CreateAddressGet("public/state");
        }

        public Task<MachineIndicatorResponse> GetIndicatorsStateAsync()
        {
            // A plain empty object is the body, since the request carries no parameters.
            return RequestConveyor.MakeRequestAsync<MachineIndicatorResponse>(_machineIndicatorAddress, () => new object());
        }
    }
}
