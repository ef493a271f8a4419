/*
 * Declares read-only machine cheat lookups: listing the state ids for a machine, and reading one
 * state by machine id and string state id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.MachineCheat;

namespace Slots.Common.API.Abstract
{
    public interface IMachineCheatReadApi
    {
        /// <summary>
        /// get current states ids list
        /// </summary>
        Task<IList<string>> GetStatesAsync(int machineId);

        Task<MachineCheatStateResponse> GetStateAsync(int machineId, string stateId);
    }
}
