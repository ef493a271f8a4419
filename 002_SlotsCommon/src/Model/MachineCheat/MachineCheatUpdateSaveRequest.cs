/*
 * Request with public user id and machine id fields.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.MachineCheat
{
    public class MachineCheatUpdateSaveRequest
    {
        public string userId;
        public int machineId;
    }
}
#pragma warning restore 1591
