/*
 * Identifies a state by machine id and string state id.
 */
#pragma warning disable 1591
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.MachineCheat
{
    public class MachineCheatStateResponse
    {
        public int MachineId { get; set; }
        public string StateId { get; set; }
        /// <summary>
        /// ClientInfo starts as a new empty object, while both saves are untyped and stay null
        /// until set.
        /// </summary>
        public MachineCheatClientInfoDto ClientInfo { get; set; } = new MachineCheatClientInfoDto();
        public object UserGameSave { get; set; }
        public object SharedSave { get; set; }
    }
}
#pragma warning restore
