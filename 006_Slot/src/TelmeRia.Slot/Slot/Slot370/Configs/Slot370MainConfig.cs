using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    public class Slot370MainConfig : ICustomGameConfig
    {
        public Slot370ParamsConfig ParamsConfig { get; private set; } = new Slot370ParamsConfig();

        public Slot370IconsConfig Icons { get; private set; } = new Slot370IconsConfig();

        public Slot370AnticipationConfig AnticipationConfig { get; private set; } = new Slot370AnticipationConfig();

        public Slot370WheelConfig WheelConfig { get; private set; } = new Slot370WheelConfig();

        /// <summary>
        /// Server wedges beyond the client's last wedge, mapped to the client wedge that shows them.
        /// </summary>
        public Dictionary<int, int> WedgeServerMapping { get; private set; } = new Dictionary<int, int>();

        /// <summary>
        /// Wheel sector type to the id of the text node that shows its value on a wedge.
        /// </summary>
        public Dictionary<string, string> WedgeTextNodesConfig { get; private set; } = new Dictionary<string, string>
        {
            { Slot370WheelSectorType.COINS, "coins_text" },
            { Slot370WheelSectorType.MULTIPLIER, "multiplier_text" },
            { Slot370WheelSectorType.FREE_SPINS, "free_spins_text" },
        };

        public void Load(JObject json)
        {
            ParamsConfig = json.ReadObject("SlotConfig", () => new Slot370ParamsConfig());
            Icons = json.ReadObject("icons", () => new Slot370IconsConfig());
            WedgeServerMapping = json.ReadDictionary("wedgeServerMapping", WedgeServerMapping);
        }
    }
}
