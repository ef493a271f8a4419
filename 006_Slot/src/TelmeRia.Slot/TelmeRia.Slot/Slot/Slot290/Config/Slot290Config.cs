/*
 * Holds each slot 290 part config, starting from a default instance of every part. Load then
 * overwrites only what the JSON names, so any part or field the JSON leaves out keeps the default
 * set here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.Slot.Slot290.Config.Character;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using TelmeRia.Slot.Slot.Slot290.Config.FeatureBet;
using TelmeRia.Slot.Slot.Slot290.Config.FreeSpins;
using TelmeRia.Slot.Slot.Slot290.Config.Nudging;
using TelmeRia.Slot.Slot.Slot290.Config.Regular;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.Config.Switcher;

namespace TelmeRia.Slot.Slot.Slot290.Config
{
    /// <summary>
    /// The custom config of slot 290: one part for each of its features (Slot290ConfigModule registers each part).
    /// The values given in the slot's config replace these.
    /// </summary>
    public class Slot290Config : ICustomGameConfig
    {
        public Slot290FreeSpinsConfig FreeSpins { get; set; } = new Slot290FreeSpinsConfig();

        public Slot290RegularConfig Regular { get; set; } = new Slot290RegularConfig();

        public Slot290FeatureBetConfig FeatureBet { get; set; } = new Slot290FeatureBetConfig();

        public AnticipationCalculatorConfig ScatterAnticipation { get; set; } = new AnticipationCalculatorConfig { IconCountLimit = new Range(2, 2), ReelIndexLimit = new Range(0, 4) };

        public Slot290AnticipationConfig Anticipation { get; set; } = new Slot290AnticipationConfig();

        public Slot290SwitcherConfig Switcher { get; set; } = new Slot290SwitcherConfig();

        public Slot290NudgingConfig Nudging { get; set; } = new Slot290NudgingConfig();

        public Slot290FakeReelsConfig FakeReels { get; set; } = new Slot290FakeReelsConfig();

        /// <summary>
        /// Defaults to engine index 1, which is also the default respins engine index in Switcher.
        /// The two are separate settings, so changing one in JSON does not change the other.
        /// </summary>
        public Slot290ReSpinConfig ReSpins { get; set; } = new Slot290ReSpinConfig();

        public Slot290ReSpinFeatureConfig ReSpinsFeatures { get; set; } = new Slot290ReSpinFeatureConfig();

        public Slot290JackpotFeatureConfig JackpotFeature { get; set; } = new Slot290JackpotFeatureConfig();

        public Slot290ExpandFeatureConfig ExpandFeature { get; set; } = new Slot290ExpandFeatureConfig();

        public Slot290CashIconsConfig CashIcons { get; set; } = new Slot290CashIconsConfig();

        public Slot290ReSpinPaytableConfig ReSpinsPaytable { get; set; } = new Slot290ReSpinPaytableConfig();

        public Slot290CharacterConfig Character { get; set; } = new Slot290CharacterConfig();

        public Slot290StickyIconConfig Sticky { get; set; } = new Slot290StickyIconConfig();

        public void Load(JObject json)
        {
            // A null object leaves every default in place instead of throwing.
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                // Populate writes into this instance instead of creating a new one. With the
                // default serializer settings a nested part that is already set is filled in
                // place, so JSON that gives only a few fields of ReSpins keeps the other ReSpins
                // defaults.
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }
}
