/*
 * Reads saved cheat states from the MachineCheat server: one call lists the state ids for a
 * machine, the other fetches one state by id. Both GET addresses are fixed paths, so they are
 * built once in the constructor and reused by every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.MachineCheat;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class MachineCheatReadApi: ApiBaseWithSessionCheck, IMachineCheatReadApi
    {
        private readonly RpcAddress _getStatesAddress;
        private readonly RpcAddress _getStateAddress;

        public MachineCheatReadApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MachineCheat))
        {
            _getStatesAddress = CreateAddressGet("machine-state/stateIds");
            _getStateAddress = CreateAddressGet("machine-state");
        }
        
        /// <summary>
        /// No serializer or content type is passed, so the conveyor's defaults apply, unlike the
        /// JSON overloads in the feature APIs.
        /// </summary>
        public Task<IList<string>> GetStatesAsync(int machineId)
        {
            return RequestConveyor.MakeRequestAsync<IList<string>>(_getStatesAddress, () => new MachineCheatStateListRequest
            {
                machineId = machineId
            });
        }

        /// <summary>
        /// Needs both ids; the state id would normally come from the list returned by
        /// GetStatesAsync.
        /// </summary>
        public Task<MachineCheatStateResponse> GetStateAsync(int machineId, string stateId)
        {
            return RequestConveyor.MakeRequestAsync<MachineCheatStateResponse>(_getStateAddress, () => new MachineCheatStateRequest
            {
                machineId = machineId,
                stateId = stateId
            });
        }
    }
}
