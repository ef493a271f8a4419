/*
 * Holds slot 210's reel stop orders and per-reel delays for the two-holes and three-holes
 * anticipation, read from JSON, with a fallback array given for each key. The stop action indexes
 * the delay arrays by reel id, so each delay array needs an entry for every reel id that appears
 * in a stop order.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot210.Config
{
    internal class Slot210Config : ICustomGameConfig
    {
        public int[] TwoHolesStopOrder { get; set; }
        public int[] TwoHolesOpenReelDelays { get; set; }
        public int[] ThreeHolesStopOrder { get; set; }
        public int[] ThreeHolesOpenReelDelays { get; set; }

        public void Load(JObject json)
        {
            TwoHolesStopOrder = JsonUtils.ReadArray(json, "twoHolesStopOrder", new[] { 1, 3, 0, 2, 4 });
            // The JSON key here is "twoHolesReelDelays", which differs from the property name.
            TwoHolesOpenReelDelays = JsonUtils.ReadArray(json, "twoHolesReelDelays", new[] { 1000, 2500, 300, 1000, 300 });
            ThreeHolesStopOrder = JsonUtils.ReadArray(json, "threeHolesStopOrder", new[] {1, 3, 2, 0, 4});
            ThreeHolesOpenReelDelays = JsonUtils.ReadArray(json,"threeHolesReelDelays", new[] {1000, 100, 1500, 1000, 1000});
        }
    }
}
