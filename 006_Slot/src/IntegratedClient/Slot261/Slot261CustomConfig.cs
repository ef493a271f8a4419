/*
 * Holds this game's custom settings: two values read from JSON by Load, fixed spin timing
 * constants, and an anticipation calculator config. LandingIcons and StickyIconId keep their
 * defaults, null and 0, until Load runs, so callers must load first.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot261
{
    public class Slot261CustomConfig : ICustomGameConfig, ILandingIconsConfig, IAnticipationConfig
    {

        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; private set; }

        public int StickyIconId { get; private set; }

        public int SpinSpeed => 100;

        public int Duration => 1000;

        public int AccelerationDuration => 100;

        public Slot261ScatterGameConfig ScatterGameConfig { get; set; } = new Slot261ScatterGameConfig();

        /// <summary>
        /// Anticipation limits are given as ranges: icon counts 2 to 5 and reel indexes 0 to 4,
        /// which fits the five reels set in the graphics params.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(2, 5),
            ReelIndexLimit = new Range(0, 4)
        };

        public void Load(JObject json)
        {
            // 20 is passed as the default for this key.
            StickyIconId = JsonUtils.ReadInt(json, "StickyIconId", 20);

            // Null is passed as the default, so consumers must cope with LandingIcons being null.
            LandingIcons = JsonUtils.ReadDictionary<LandingIconType, IList<int>>(json, "LandingIcons", null);
        }
    }
}
