/*
 * Groups slot 383's config sections, each with code defaults. Load replaces the icons and monkey
 * animation chances from the "icons" and "monkeyAnimationProbability" JSON keys. The factories
 * supply fresh defaults when a key gives nothing. Anticipation settings are not read from JSON and
 * keep their code values.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot383.Configs
{
    public class Slot383MainConfig : ICustomGameConfig
    {
        public Slot383IconsConfig Icons { get; private set; } = new Slot383IconsConfig();

        public Slot383AnticipationConfig AnticipationConfig { get; private set; } = new Slot383AnticipationConfig();

        public Slot383MonkeyAnimationProbabilityConfig MonkeyAnimationProbabilityConfig { get; private set; } = new Slot383MonkeyAnimationProbabilityConfig();

        public void Load(JObject json)
        {
            Icons = json.ReadObject("icons", () => new Slot383IconsConfig());
            MonkeyAnimationProbabilityConfig = json.ReadObject("monkeyAnimationProbability", () => new Slot383MonkeyAnimationProbabilityConfig());
        }
    }
}
