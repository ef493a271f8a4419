/*
 * Holds the game's regular, wild and anticipation config sections, each starting as a default
 * instance. Load replaces all three from the JSON object's regular, wild and anticipation keys.
 * For each key it passes a factory that builds a fresh default of that section.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot332.Configs
{
    public class Slot332Config : ICustomGameConfig
    {
        public Slot332RegularConfig Regular { get; private set; } = new Slot332RegularConfig();
        public Slot332WildConfig Wild { get; private set; } = new Slot332WildConfig();
        public Slot332AnticipationConfig Anticipation { get; private set; } = new Slot332AnticipationConfig();

        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot332RegularConfig());
            Wild = json.ReadObject("wild", () => new Slot332WildConfig());
            Anticipation = json.ReadObject("anticipation", () => new Slot332AnticipationConfig());
        }
    }
}
