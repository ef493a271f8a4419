/*
 * Holds the slot's custom config, filled by Load from a JSON object. Every property starts with a
 * non-null default, so keys absent from the JSON leave empty lists, default objects, or the shown
 * index defaults. With ObjectCreationHandling.Replace, a value present in the JSON replaces the
 * default rather than being merged into it. For example, ScatterIconIds [5, 6] in the JSON becomes
 * exactly [5, 6], not an addition to the existing list.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    /// <summary>
    /// The custom config of slots 278 and 279 (game{id}_common/slot/custom_config.json): its engines (the regular
    /// rhombus reels and the respins field), the icons of its features, the respins, progress, jackpot and anticipation
    /// configs.
    /// </summary>
    public class Slot278Config : ISlot278Config, ICustomGameConfig
    {
        /// <summary>
        /// With Replace, a LandingIcons dictionary in the JSON replaces this empty default as a
        /// whole.
        /// </summary>
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();

        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; set; } = new AnticipationCalculatorConfig();
        public Slot278SlotSwitcherConfig SlotSwitcherConfig { get; set; } = new Slot278SlotSwitcherConfig();
        public Slot278ProgressConfig ProgressConfig { get; set; } = new Slot278ProgressConfig();
        public Slot278RespinConfig RespinConfig { get; set; } = new Slot278RespinConfig();
        public Slot278CashIconsConfig CashIconsConfig { get; set; } = new Slot278CashIconsConfig();
        public AnticipationConfig AnticipationConfiguration { get; set; } = new AnticipationConfig();
        public Slot270FakeReelsConfig FakeReelsConfig { get; set; } = new Slot270FakeReelsConfig();
        public Slot278JackpotConfig JackpotConfig { get; set; } = new Slot278JackpotConfig();

        public List<int> RegularEngineReelsHeight { get; set; } = new List<int>();
        /// <summary>
        /// Callers going through ISlot278Config see the same list, typed as IReadOnlyList.
        /// </summary>
        IReadOnlyList<int> ISlot278Config.RegularEngineReelsHeight => RegularEngineReelsHeight;
        public SizeDto RegularSlotSize { get; set; } = new SizeDto();
        public SizeDto ReSpinSlotSize { get; set; } = new SizeDto();

        /// <summary>
        /// Missing from the JSON, RegularEngineIndex and SuperFreeSpinsModeId stay 0 while
        /// RespinEngineIndex stays 1.
        /// </summary>
        public int RegularEngineIndex { get; set; }
        public int SuperFreeSpinsModeId { get; set; }
        public int RespinEngineIndex { get; set; } = 1;

        public IList<int> FreeSpinsWildIconIds { get; set; } = new List<int>();
        public IList<int> ScatterIconIds { get; set; } = new List<int>();
        public IList<int> RegularIconIds { get; set; } = new List<int>();
        public IList<int> ScatterRespinIds { get; set; } = new List<int>();
        public int EmptyScatterIconId { get; set; }

        public void Load(JObject json)
        {
            using (var reader = json.CreateReader())
            {
                // Populate writes the JSON's values into this existing instance instead of
                // creating a new object. Keys that match no property are ignored by default.
                JsonSerializer.Create(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace }).Populate(reader, this);
            }
        }
    }
}
