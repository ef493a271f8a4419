/*
 * Names a config entry by string name and value.
 */
#pragma warning disable 1591
using Playtika.Serialization.Attributes;
using static Slots.Common.Network.ApiRequests.ApiRequest;

namespace Slots.Common.API.Model.MachineCheat
{
    public class ConfigCheatItemDto
    {
        public string CheatName { get; set; }
        public string CheatValue { get; set; }
        /// <summary>
        /// CheatType is Cheat.CheatConfigFromDevice unless a caller sets it.
        /// </summary>
        public Cheat CheatType { get; set; } = Cheat.CheatConfigFromDevice;
    }
}
#pragma warning restore
