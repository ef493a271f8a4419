/*
 * Game config that reads a Slot section and a Chest section from JSON through
 * JsonUtils.ReadObject, passing each a factory that builds a fallback object. The Chest fallback
 * lists wild ids 14, 15 and 16, maps each of them to itself, and lists 17, 18 and 19 as
 * substitutes.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot313.Config
{
    public class Slot313Config : ICustomGameConfig
    {
        /// <summary>
        /// Both properties start with default objects, so they are not null before Load runs; Load
        /// replaces them.
        /// </summary>
        public Slot286ProgressiveConfig Chest { get; private set; } = new Slot286ProgressiveConfig();
        public Slot313SlotConfig Slot { get; private set; } = new Slot313SlotConfig();

        public void Load(JObject json)
        {
            Slot = JsonUtils.ReadObject(json, "Slot",
                () => new Slot313SlotConfig()
            );

            Chest = JsonUtils.ReadObject(json, "Chest",
                () => new Slot286ProgressiveConfig
                {
                    ChestWildIds = new List<int>
                    {
                        14, 15, 16
                    },
                    ChestWildSubstituteIds = new List<int>
                    {
                        17, 18, 19
                    },
                    MappingIconIds = new Dictionary<int, IList<int>>
                    {
                        {14, new List<int> {14}},
                        {15, new List<int> {15}},
                        {16, new List<int> {16}}
                    }
                }
            );
        }
    }
}
