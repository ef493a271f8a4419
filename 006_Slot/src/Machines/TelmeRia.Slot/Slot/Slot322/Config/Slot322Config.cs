/*
 * Holds the game's custom settings. Most values are defaults set in code. Load reads only three
 * keys from JSON: "LandingConfig", "dragonFakeReels" and "smartFakeReels". For each key, the
 * factory given to JsonUtils supplies the default. The icon id lists here overlap with the landing
 * and smart fake reel configs, so a change to one id set may need matching changes there.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
    public class Slot322Config : ICustomGameConfig
    {
        public int[][] DragonFakeReels { get; set; }

        /// <summary>
        /// This property and Jackpot are expression-bodied, so every access returns a new instance
        /// and nothing assigned to them persists.
        /// </summary>
        public IAnticipationConfig AnticipationConfig => new Slot322AnticipationConfig();

        public Slot286JackpotConfig Jackpot => new Slot286JackpotConfig();

        public Slot322CashIconsConfig CashIcons { get; set; } = new Slot322CashIconsConfig();

        public Slot322LandingConfig LandingConfig { get; set; } = new Slot322LandingConfig();

        /// <summary>
        /// Maps each id from 2 to 13 to that id plus 48; for example, 2 maps to 50 and 13 maps to
        /// 61.
        /// </summary>
        public Dictionary<int, int> DimmedIcons { get; set; } = new Dictionary<int, int>
        {
            { 2, 50 }, { 3, 51 }, { 4, 52 }, { 5, 53 }, { 6, 54 }, { 7, 55 }, { 8, 56 }, { 9, 57 }, { 10, 58 },
            { 11, 59 }, { 12, 60 }, { 13, 61 }
        };

        public List<int> DragonIds { get; set; } = new List<int> { 14, 15, 42, 43, 44, 45, 46, 47, 48, 49 };

        /// <summary>
        /// The same list as DragonIds but without 14.
        /// </summary>
        public List<int> GoldenDragonIds { get; set; } = new List<int> { 15, 42, 43, 44, 45, 46, 47, 48, 49 };

        public List<int> KiteIds { get; set; } = new List<int> { 23, 24, 25, 26 };

        public List<int> ScatterIconIds { get; set; } = new List<int>
        {
            27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41
        };

        public ISlot322SmartFakeReelsConfig SmartFakeReels { get; private set; } = new Slot322SmartFakeReelsConfig();

        /// <summary>
        /// Kite anticipation needs a count within 1..5 over reels 0..4. The scatter setting below
        /// uses the same reels but a count within 3..5.
        /// </summary>
        public AnticipationCalculatorConfig KiteAnticipationCalculatorConfig { get; set; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(1, 5),
                ReelIndexLimit = new Range(0, 4)
            };

        public AnticipationCalculatorConfig ScatAnticipationCalculatorConfig { get; set; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(3, 5),
                ReelIndexLimit = new Range(0, 4)
            };

        public void Load(JObject json)
        {
            LandingConfig = JsonUtils.ReadObject(json, "LandingConfig", () => new Slot322LandingConfig());

            // The fallback is the current value, which stays null unless the property was set
            // earlier.
            DragonFakeReels = JsonUtils.ReadArrayOfArray<int>(
                json, "dragonFakeReels", () => DragonFakeReels);

            SmartFakeReels = JsonUtils.ReadObject(json, "smartFakeReels", () => new Slot322SmartFakeReelsConfig());
        }
    }
}
