/*
 * Holds this game's configuration for landing icons, cash and jackpot icons, anticipation and wild
 * substitution. The anticipation settings, the wild substitute map and the last-reel duration have
 * built-in defaults. Load replaces each property from the JSON object, keyed by the property's own
 * name.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.Config;
using Newtonsoft.Json.Linq;
using NreJsonUtils = TelmeRia.Shared.Slot.Config.NRE.JsonUtils;

namespace TelmeRia.Slot.Slot.Slot256.Config
{
    public class Slot256Config : ICustomGameConfig, ILandingIconsConfig, IMappedPaytableCashIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; private set; }
        public IList<int> CashIconIds { get; private set; }
        public IDictionary<int, int> CashIconsMap { get; set; }
        public IList<int> JackpotIcons { get; private set; }
        public IList<int> AnticipationIconIds { get; private set; }

        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(2, 4),
            ReelIndexLimit = new Range(0, 4)
        };

        public AnticipationConfig AnticipationConfig { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 100, Duration = 1000, SpinSpeed = 100,
        };

        public IDictionary<int, int> WildIconsSubstituteMap { get; private set; } = new Dictionary<int, int>
        {
            { 26, 2 },
            { 27, 2 }
        };

        public int LastReelSpecialAnticipationDuration { get; private set; } = 6000;
        
        public void Load(JObject json)
        {
            CashIconIds = NreJsonUtils.ReadArray<int>(json, nameof(CashIconIds));
            LandingIcons = NreJsonUtils.ReadDictionary(json, nameof(LandingIcons),
                default(Dictionary<LandingIconType, IList<int>>));

            // CashIconsMap falls back to null rather than to a default, and it is the only
            // property with a public setter.
            CashIconsMap = NreJsonUtils.ReadDictionary<int, int>(json, nameof(CashIconsMap), null);
            JackpotIcons = NreJsonUtils.ReadArray<int>(json, nameof(JackpotIcons));
            AnticipationIconIds = NreJsonUtils.ReadArray<int>(json, nameof(AnticipationIconIds));

            // The fallback lambda reads the property before the assignment completes. It therefore
            // returns the value held before this Load call: the initializer default on the first
            // load, or the previously loaded value if Load runs again.
            AnticipationCalculatorConfig = NreJsonUtils.ReadObject(json, nameof(AnticipationCalculatorConfig), () =>
                AnticipationCalculatorConfig);

            AnticipationConfig = NreJsonUtils.ReadObject(json, nameof(AnticipationConfig), () => AnticipationConfig);
            // A null read keeps the current map, which on the first load is the built-in {26 → 2,
            // 27 → 2}.
            WildIconsSubstituteMap = NreJsonUtils.ReadDictionary<int, int>(json, nameof(WildIconsSubstituteMap), null) ?? WildIconsSubstituteMap;
            // The fallback 6000 repeats the initializer value. If only one of the two is changed,
            // the duration after Load will differ from the one before Load whenever the key is
            // missing.
            LastReelSpecialAnticipationDuration = NreJsonUtils.ReadInt(json, nameof(LastReelSpecialAnticipationDuration), 6000);
        }
    }
}
