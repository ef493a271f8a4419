using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.Slot.Slot147
{
    /// <summary>
    /// The custom config of slot 147 (from its custom config json): how often, in milliseconds, the floating
    /// instruction text changes to another random text.
    /// </summary>
    public class Slot147Config : ICustomGameConfig
    {
        public int RandomTextsInterval { get; set; }

        /// <summary>Fills the config from the slot's custom config json (the properties keep their defaults where the json has no value).</summary>
        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }
}
