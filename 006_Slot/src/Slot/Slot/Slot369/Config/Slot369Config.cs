/*
 * Gathers slot 369's six custom sub-configs. Each field starts as a default object, and Load
 * replaces every one from its own JSON key, passing a factory that builds a fresh default as the
 * fallback.
 */
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369Config : ICustomGameConfig
    {
        public Slot369ReSpinConfig reSpinConfig = new Slot369ReSpinConfig();

        public Slot369JackpotConfig jackpotConfig = new Slot369JackpotConfig();

        public Slot369WheelConfig wheelConfig = new Slot369WheelConfig();

        /// <summary>
        /// Read from the key "landingConfig", which differs from this field's own spelling, unlike
        /// the other five, whose keys match their names.
        /// </summary>
        public Slot369LandingConfig LandingCofig = new Slot369LandingConfig();

        public Slot369FramesConfig framesConfig = new Slot369FramesConfig();

        public Slot369AnticipationConfig anticipationConfig = new Slot369AnticipationConfig();

        public void Load(JObject json)
        {
            reSpinConfig = json.ReadObject("reSpinConfig", () => new Slot369ReSpinConfig());
            jackpotConfig = json.ReadObject("jackpotConfig", () => new Slot369JackpotConfig());
            wheelConfig = json.ReadObject("wheelConfig", () => new Slot369WheelConfig());
            LandingCofig = json.ReadObject("landingConfig", () => new Slot369LandingConfig());
            framesConfig = json.ReadObject("framesConfig", () => new Slot369FramesConfig());
            anticipationConfig = json.ReadObject("anticipationConfig", () => new Slot369AnticipationConfig());
        }
    }
}
