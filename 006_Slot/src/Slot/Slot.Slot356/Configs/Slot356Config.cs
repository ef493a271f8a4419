/*
 * Holds the configuration for this slot. Most sub-configs get their defaults when the object is
 * constructed. Load then replaces only the scatter anticipation, icon and sticky icon settings
 * from a JSON object. Load never touches Regular, Respin, Switcher, Anticipation, BonusReel,
 * Jackpot or DoubleRsReelConfig, so they keep their constructed values.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot317.Config;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    internal class Slot356Config : ICustomGameConfig
    {
        /// <summary>
        /// This has no initializer, so it is null until Load assigns it.
        /// </summary>
        public AnticipationCalculatorConfig ScatterAnticipation { get; private set; }
        public Slot317RegularConfig Regular { get; private set; } = new Slot317RegularConfig();
        public Slot317RespinConfig Respin { get; private set; } = new Slot317RespinConfig();
        public Slot356SlotSwitcherConfig Switcher { get; private set; } = new Slot356SlotSwitcherConfig();
        public Slot356IconsConfig Icons { get; private set; } = new Slot356IconsConfig();
        
        public IAnticipationConfig Anticipation { get; private set; } = new Slot290AnticipationConfig();
        public Slot356StickyIconConfig StickyIcons { get; private set; } = new Slot356StickyIconConfig();

        public Slot317BonusReelConfig BonusReel { get; private set; } = new Slot317BonusReelConfig();
        public Slot305JackpotConfig Jackpot { get; private set; } = new Slot305JackpotConfig();
        public Slot356DoubleRsReelConfig DoubleRsReelConfig { get; private set; } = new Slot356DoubleRsReelConfig();

        public Slot356Config()
        {
            // The property initializer runs before this body. This line replaces the instance it
            // created with one whose JackpotIconsIds hold these four ids.
            BonusReel = new Slot317BonusReelConfig
            {
                JackpotIconsIds = new List<int>
                {
                    35,
                    36,
                    37,
                    73
                }
            };
        }

        public void Load(JObject json)
        {
            // Each read passes a factory for a fallback object along with the JSON key it reads.
            ScatterAnticipation = JsonUtils.ReadObject(json, "scatterAnticipation",
                () => GetAnticipationCalculatorConfig());

            Icons = JsonUtils.ReadObject(json, "IconsConfig", () => new Slot356IconsConfig());
            StickyIcons = JsonUtils.ReadObject(json, "StickyIconsConfig", () => new Slot356StickyIconConfig());
        }

        /// <summary>
        /// This builds a new object on every call, so each Load gets its own fallback instance. The
        /// fallback limits are Range(2, 5) for icon counts and Range(0, 4) for reel indexes.
        /// </summary>
        private AnticipationCalculatorConfig GetAnticipationCalculatorConfig()
        {
            return new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(2, 5),
                ReelIndexLimit = new Range(0, 4)
            };
        }
    }

    /// <summary>
    /// Layout numbers for the double respin reels, kept as public fields that Load does not read.
    /// ReelCount 10 is twice LeftSlotReelCount. LeftSlotReelCountWithoutBonusReel is one less than
    /// LeftSlotReelCount. MiddleLine 1 is the centre of LinesCount 3, whose lines are 0, 1 and 2.
    /// </summary>
    public class Slot356DoubleRsReelConfig
    {
        public int LinesCount = 3;
        public int ReelCount = 10;
        public int LeftSlotReelCount = 5;
        public int LeftSlotReelCountWithoutBonusReel = 4;
        public int MiddleLine = 1;
    }
}
