/*
 * Holds this game's settings for landing, sticky, temporary sticky and watermark icons, plus
 * anticipation limits and timing. Each setting starts from a built-in default, and Load replaces
 * the JSON-backed ones with values read from a JObject.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292Config : ICustomGameConfig
    {
        public Slot292LandingConfig LandingIconsConfig { get; private set; } = new Slot292LandingConfig();
        public Slot292TemporaryStickyIconsConfig TemporaryStickyIconsConfig { get; private set; } = new Slot292TemporaryStickyIconsConfig();
        public Slot292StickyIconsConfig StickyIconsConfig { get; private set; } = new Slot292StickyIconsConfig();
        public IWatermarkIconsConfig WatermarkIconsConfig { get; private set; } = new Slot292WatermarkIconsConfig();
        
        #region Anticipation

        /// <summary>
        /// The initializers override the constructor's zeros, giving icon counts 1 to 20 and reel
        /// indexes 0 to 4. Load never assigns this property, so these limits stay as set here.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(0, 0) { Min = 1, Max = 20 },
            ReelIndexLimit = new Range(0, 0) { Min = 0, Max = 4 },
        };

        /// <summary>
        /// Defaults that can stand when Load finds no AnticipationConfiguration entry.
        /// </summary>
        public AnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig()
        {
            AccelerationDuration = 100,
            Duration = 1000,
            SpinSpeed = 130,
        };

        #endregion

        public void Load(JObject json)
        {
            LandingIconsConfig = json.ReadObject("LandingIconsConfig", () => new Slot292LandingConfig());
            TemporaryStickyIconsConfig = json.ReadObject("TemporaryStickyIconsConfig", () => new Slot292TemporaryStickyIconsConfig());
            StickyIconsConfig = json.ReadObject("StickyIconsConfig", () => new Slot292StickyIconsConfig());
            // Unlike the other keys, the fallback here returns the existing instance rather than a
            // new one. When it is used, the timings above, or those from an earlier Load, carry
            // over.
            AnticipationConfiguration = json.ReadObject("AnticipationConfiguration", () => AnticipationConfiguration);
            WatermarkIconsConfig = json.ReadObject("WatermarkIconsConfig", () => new Slot292WatermarkIconsConfig());
        }
    }
}
