using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot218
{
    /// <summary>
    /// The custom config of slot 218: the eggs' paytable (the pay of each golden egg icon for a bet of 1, that
    /// Slot218ResponseProvider gives on). The slot's config replaces it; the sources tell no values (guesses in it).
    /// </summary>
    public class Slot218Config : ICustomGameConfig
    {
        public Dictionary<int, int> EggsPaytable { get; set; } = new Dictionary<int, int>();

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }
}
