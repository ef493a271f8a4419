/*
 * Request naming a machine id and a state id through public fields.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.MachineCheat
{
    public class MachineCheatStateRequest
    {
        public int machineId;
        public string stateId;
    }
}
#pragma warning restore 1591
