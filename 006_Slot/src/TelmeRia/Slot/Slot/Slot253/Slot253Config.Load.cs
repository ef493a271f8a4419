using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot253
{
    public partial class Slot253Config
    {
        /// <summary>
        /// Fills the config from the slot's custom config json (the properties keep their defaults where the json has no value).
        /// </summary>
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
