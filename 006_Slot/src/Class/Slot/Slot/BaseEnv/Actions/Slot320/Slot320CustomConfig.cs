/*
 * Holds the settings for this slot game: property initializers supply defaults, and Load
 * overwrites a subset of them, plus several members not declared in this class, from a JSON
 * object. Properties that Load does not read keep their initializer values. These are the sticky
 * and empty icons, grid size, respin timings, wheel animation mappings, engine switchers and icon
 * pools. ReSpinsFakeReels has no initializer, so it stays null until Load runs.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using TelmeRia.Slot.Slot.Slot291.Config;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using Newtonsoft.Json.Linq;
using LandingAnimator = TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot320
{
    public class Slot320CustomConfig : Slot291CustomConfig, ISlot320StickyIconConfig, IDefaultSwitcherConfig, ISlot320RespinsConfig, ICustomGameConfig
    {
        public List<int> StickyIcons { get; set; } = new List<int>() {15};
        public int EmptyIcon { get; set; } = 31;
        public int ColumnCount { get; set; } = 5;
        public int RowsCount { get; set; } = 3;
        public int LastReSpinReelId { get; set; } = 4;
        public int BonusReelStopDelay { get; set; } = 3500;
        public int BonusSpinSpeed { get; set; } = 700;
        public int ChangeSpeedDuration { get; set; } = 1500;
        public string RespinsWheelId { get; set; } = "respinWheel";
        /// <summary>
        /// Maps a wheel state number from 0 to 4 to the animation state name played on entering it;
        /// StateToBonusWheelStaticStateMapping pairs the same numbers with resting names.
        /// </summary>
        public IDictionary<int, string> StateToBonusWheelAnimStateMapping { get; set; } = new Dictionary<int, string>()
        {
            {0, "static_R5"},
            {1, "anim_R5toR4"},
            {2, "anim_R4toR3"},
            {3, "anim_R3toR2"},
            {4, "anim_R2toR1"}
        };

        public IDictionary<int, string> StateToBonusWheelStaticStateMapping { get; set; } = new Dictionary<int, string>()
        {
            {0, "static_R5"},
            {1, "static_R4"},
            {2, "static_R3"},
            {3, "static_R2"},
            {4, "static_R1"}
        };

        /// <summary>
        /// Base spins switch on engine 0 only, while free spins switch on engines 1 through 4
        /// together, each using the "on" and "off" states.
        /// </summary>
        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; } = new List<SlotSwitcherConfig>()
        {
            new SlotSwitcherConfig()
            {
                GameMode = GameMode.BaseSpin,
                EngineIndexes = new [] {0},
                ActiveState = "on",
                InactiveState = "off"
            },

            new SlotSwitcherConfig()
            {
                GameMode = GameMode.FreeSpins,
                EngineIndexes = new [] {1, 2, 3, 4},
                ActiveState = "on",
                InactiveState = "off"
            }
        };

        /// <summary>
        /// Range(3, 11) yields eleven values, 3 through 13 inclusive.
        /// </summary>
        public List<int> LowAndHighIcons { get; set; } = System.Linq.Enumerable.Range(3, 11).ToList();
        /// <summary>
        /// Range(52, 30) yields thirty values, 52 through 81 inclusive.
        /// </summary>
        public List<int> BonusReelIcons { get; set; } = Enumerable.Range(52, 30).ToList();
        public List<int> RespinTriggerIcons { get; set; } = new List<int>() { 29, 30 };
        public Slot320JackpotConfig Jackpot { get; set; } = new Slot320JackpotConfig();
        public Slot320BonusWheelIconConfig WheelIconConfig { get; set; } = new Slot320BonusWheelIconConfig();
        public List<List<int>> ReSpinsFakeReels { get; set; }

        public void Load(JObject json)
        {
            Jackpot = JsonUtils.ReadObject<Slot320JackpotConfig>(json, "Jackpot", () => new Slot320JackpotConfig());
            WheelConfig = JsonUtils.ReadObject<Slot221WheelConfig>(json, "BonusWheelConfig", () => new Slot221WheelConfig());
            // WheelWinDelay takes 2000 as the default passed to ReadInt.
            WheelWinDelay = JsonUtils.ReadInt(json, "WheelWinDelay", 2000);
            CashIconIds = JsonUtils.ReadArray<int>(json, "CashIcons");
            JackpotIconsProgressIds = JsonUtils.ReadDictionary<int, int>(json, "JackpotIconsProgressIds");

            // The unfiltered dictionary stays in _cashIconsProgressIds. CashIconsProgressIds keeps
            // only entries whose key is listed in CashIconIds, so this step must follow the
            // CashIcons read above. For example, CashIcons [40, 41] and raw {40:1, 41:2, 50:3}
            // give {40:1, 41:2}.
            _cashIconsProgressIds = JsonUtils.ReadDictionary<int, int>(json, "CashIconsProgressiveIds");
            CashIconsProgressIds = _cashIconsProgressIds
                .Where(kvp => CashIconIds.Contains(kvp.Key))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            LandingIcons = JsonUtils.ReadDictionary<LandingAnimator.LandingIconType, IList<int>>(json, "LandingIcons");
            BonusIconIds = JsonUtils.ReadArray<int>(json, "BonusIcons");
            LowIcons = JsonUtils.ReadArray<int>(json, "LowIcons");
            ReSpinsFakeReels = JsonUtils.ReadObject<List<List<int>>>(json, "ReSpinsFakeReels", () => new List<List<int>>());
            WheelIconConfig = JsonUtils.ReadObject<Slot320BonusWheelIconConfig>(json, "WheelIconConfig", () => new Slot320BonusWheelIconConfig());
        }
    }
}
