/*
 * Holds the game-specific config sections. Every property starts as a new default instance, and
 * Load replaces each one from its named JSON section.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Components.LandingAnimator;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269Config : ICustomGameConfig
    {
        public Slot269CommonConfig CommonConfig { get; private set; } = new();
        public Slot269EngineConfig EngineConfig { get; private set; } = new();
        public Slot269ChipsConfig ChipsConfig { get; private set; } = new();
        public Slot253SwitcherConfig SwitcherConfig { get; private set; } = new();
        public Slot269JackpotConfig JackpotConfig { get; set; } = new();

        /// <summary>
        /// Declared as the interface, with Slot269LandingConfig as the default.
        /// </summary>
        public ILandingIconsConfig LandingConfig { get; set; } = new Slot269LandingConfig();

        /// <summary>
        /// Each of the six sections is read by name, and each call supplies a factory for a default
        /// instance of its type.
        /// </summary>
        public void Load(JObject json)
        {
            ChipsConfig = json.ReadObject("ChipsConfig", () => new Slot269ChipsConfig());
            CommonConfig = json.ReadObject("CommonConfig", () => new Slot269CommonConfig());
            EngineConfig = json.ReadObject("EngineConfig", () => new Slot269EngineConfig());
            JackpotConfig = json.ReadObject("JackpotConfig", () => new Slot269JackpotConfig());
            LandingConfig = json.ReadObject("LandingConfig", () => new Slot269LandingConfig());
            SwitcherConfig = json.ReadObject("SwitcherConfig", () => new Slot253SwitcherConfig());
        }
    }
}
