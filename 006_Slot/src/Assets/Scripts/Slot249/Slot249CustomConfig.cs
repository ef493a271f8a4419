/*
 * Holds this slot's custom game settings read from JSON: wheel settings, landing icon lists for
 * each landing type, and the button multiplier list.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot249.FeatureBet;
using TelmeRia.Slot.Slot.Slot249.Wheel;

namespace TelmeRia.Slot.Slot.Slot249
{
    public class Slot249CustomConfig : ICustomGameConfig, ILandingIconsConfig
    {
        public Slot249WheelConfig WheelConfig { get; private set; }
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; private set; } = new Dictionary<LandingIconType, IList<int>>();

        public Slot249ButtonMultiplier ButtonMultiplierList { get; private set; }

        /// <summary>
        /// Replaces all three properties from the given JSON object. The wheel and multiplier
        /// sections pass factories that build fresh default objects, and LandingIcons takes
        /// whatever ReadDictionary returns in place of the empty dictionary set by the initializer.
        /// </summary>
        public void Load(JObject json)
        {
            WheelConfig = json.ReadObject("WheelConfig", () => new Slot249WheelConfig());
            LandingIcons = json.ReadDictionary<LandingIconType, IList<int>>("LandingIcons");
            ButtonMultiplierList = json.ReadObject("ButtonMultiplierList", () => new Slot249ButtonMultiplier());
        }
    }
}
