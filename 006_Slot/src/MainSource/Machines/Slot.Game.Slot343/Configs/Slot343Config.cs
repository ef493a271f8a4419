/*
 * Holds the machine's configuration sections, each starting as a default instance, and refreshes
 * eleven of them from JSON in Load. Every Load line reads one named key into its section and
 * passes a factory for a fresh default of the same type. The sections Load does not read keep
 * their initializer values: the icon draw order, the two anticipation calculator limits and the
 * bee icon id. Sections with private setters are assigned only inside this class, those with
 * public setters can also be replaced from outside, and the get-only ones are fixed.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot280;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Anticipation;
using TelmeRia.Slot.Slot.Slot309.CashIcons;
using TelmeRia.Slot.Slot.Slot309.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343Config : ICustomGameConfig
    {
        public Slot309CashIconsConfig CashIconsConfig { get; set; } = new Slot309CashIconsConfig();

        public Slot309RandomReelsSetterConfig ReelsSetterConfig { get; set; } = new Slot309RandomReelsSetterConfig();

        public DigitAnimationConfig DigitAnimationConfig { get; set; } = new DigitAnimationConfig();

        public Slot283SubstituteConfig SubstituteConfig { get; private set; } = new Slot283SubstituteConfig();

        public AnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig();

        public Slot286SwitcherConfig SwitcherConfig { get; private set; } = new Slot286SwitcherConfig();

        public Slot309ProgressConfig ProgressConfig { get; private set; } = new Slot309ProgressConfig();

        public Slot261ScatterGameConfig ScatterGameConfig { get; set; } = new Slot261ScatterGameConfig();

        public Slot309ModeIdConfig ModeIdConfig { get; set; } = new Slot309ModeIdConfig();

        public Slot309SuperFreeSpinsConfig SuperFreeSpinsConfig { get; set; } = new Slot309SuperFreeSpinsConfig();

        public AnticipatorCalculatorConfig AnticipatorCalculatorConfiguration { get; private set; } = new AnticipatorCalculatorConfig();

        /// <summary>
        /// This holds 14, the id Slot343SlotParams registers as the scatter icon, and 17, the same
        /// value as BeeIconId.
        /// </summary>
        public List<int> IconDrawOrder { get; private set; } = new List<int> { 14, 17 };

        /// <summary>
        /// The icon count is limited to 2..5 and the reel index to 0..4, which spans five reel
        /// indices.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range { Min = 2, Max = 5 },
            ReelIndexLimit = new Range { Min = 0, Max = 4 }
        };

        /// <summary>
        /// These limits are narrower: an icon count of 2..3 and a reel index of 0..2, which spans
        /// three reel indices.
        /// </summary>
        public AnticipationCalculatorConfig Slot309AnticipationCalculatorConfig { get; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range { Min = 2, Max = 3 },
            ReelIndexLimit = new Range { Min = 0, Max = 2 }
        };

        public int BeeIconId { get; private set; } = 17;

        /// <summary>
        /// Each assignment replaces the whole section object. Code that took a reference to a
        /// section before Load therefore keeps the old instance, not the loaded one.
        /// </summary>
        public void Load(JObject json)
        {
            // The order of these lines does not change the result, because each one assigns an
            // independent property.
            ProgressConfig = JsonUtils.ReadObject<Slot309ProgressConfig>(json, "progressConfig", () => new Slot309ProgressConfig());
            AnticipationConfiguration = JsonUtils.ReadObject<AnticipationConfig>(json, "anticipationConfiguration", () => new AnticipationConfig());
            AnticipatorCalculatorConfiguration = JsonUtils.ReadObject<AnticipatorCalculatorConfig>(json, "anticipatorCalculatorConfiguration", () => new AnticipatorCalculatorConfig());
            SubstituteConfig = JsonUtils.ReadObject<Slot283SubstituteConfig>(json, "substituteConfig", () => new Slot283SubstituteConfig());
            SwitcherConfig = JsonUtils.ReadObject<Slot286SwitcherConfig>(json, "switcherConfig", () => new Slot286SwitcherConfig());
            CashIconsConfig = JsonUtils.ReadObject<Slot309CashIconsConfig>(json, "cashIconsConfig", () => new Slot309CashIconsConfig());
            ReelsSetterConfig = JsonUtils.ReadObject<Slot309RandomReelsSetterConfig>(json, "reelsSetterConfig", () => new Slot309RandomReelsSetterConfig());
            ModeIdConfig = JsonUtils.ReadObject<Slot309ModeIdConfig>(json, "modeIdConfig", () => new Slot309ModeIdConfig());
            SuperFreeSpinsConfig = JsonUtils.ReadObject<Slot309SuperFreeSpinsConfig>(json, "superFreeSpinsConfig", () => new Slot309SuperFreeSpinsConfig());
            DigitAnimationConfig = JsonUtils.ReadObject<DigitAnimationConfig>(json, "digitAnimationConfig", () => new DigitAnimationConfig());
            ScatterGameConfig = JsonUtils.ReadObject<Slot261ScatterGameConfig>(json, "scatterGameConfig", () => new Slot261ScatterGameConfig());
        }
    }
}
