/*
 * Holds animation and progression settings for this slot. Load replaces both from the game's JSON,
 * passing ReadObject a factory for a default object of each type.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;


namespace TelmeRia.Slot.Slot.Slot308.Config
{
    class Slot308Config : ICustomGameConfig
    {
        public Slot308AnimationsConfig Animations { get; private set; } = new Slot308AnimationsConfig();

        public Slot308ProgressionConfig Progression { get; private set; } = new Slot308ProgressionConfig();

        public void Load(JObject json)
        {
            Animations = json.ReadObject("Animations", () => new Slot308AnimationsConfig());
            Progression = json.ReadObject("Progression", () => new Slot308ProgressionConfig());
        }
    }
}
