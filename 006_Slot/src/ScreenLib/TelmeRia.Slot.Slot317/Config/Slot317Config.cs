/*
 * Root game config that groups the per-feature sections. Every section except ScatterAnticipation
 * is built with its defaults when the object is constructed, while ScatterAnticipation is set only
 * by Load from the incoming JSON.
 */
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.SlotCommon.Slot252;

namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317Config : ICustomGameConfig
    {
        /// <summary>
        /// Stays null until Load runs, so readers must not use it before loading.
        /// </summary>
        public AnticipationCalculatorConfig ScatterAnticipation {get; private set;}

        public Slot317RegularConfig Regular { get; private set; } = new Slot317RegularConfig();

        public Slot317RespinConfig Respin { get; private set; } = new Slot317RespinConfig();

        public ISlot252SlotSwitcherConfig Switcher { get; private set; } = new Slot317SwitcherConfig();

        public Slot317IconsConfig Icons { get; private set; } = new Slot317IconsConfig();

        public IAnticipationConfig Anticipation { get; private set; } = new Slot290AnticipationConfig();

        public Slot317StickyIconConfig StickyIcons { get; private set; } = new Slot317StickyIconConfig();

        public Slot317BonusReelConfig BonusReel { get; private set; } = new Slot317BonusReelConfig();

        public Slot305JackpotConfig Jackpot { get; private set; } = new Slot305JackpotConfig();

        public void Load(JObject json)
        {
            // Only the section under the key "scatterAnticipation" is read from JSON; all other
            // sections keep their constructed defaults.
            ScatterAnticipation = CreateAnticipation(json, "scatterAnticipation");
        }

        private AnticipationCalculatorConfig CreateAnticipation(JObject root, string type)
        {
            // Hands the key lookup and object creation to JsonUtils.ReadObject, with
            // GetAnticipationCalculatorConfig as the factory for new instances.
            return JsonUtils.ReadObject(root, type, GetAnticipationCalculatorConfig);
        }

        private AnticipationCalculatorConfig GetAnticipationCalculatorConfig()
        {
            // Each call builds a fresh instance with icon count limited by Range(2, 5) and reel
            // index by Range(0, 4), so instances never share their Range objects.
            return new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(2, 5),
                ReelIndexLimit = new Range(0, 4)
            };
        }
    }
}
