/*
 * Aggregates the game's configuration: icon sets, parameters, anticipation, reel heights, jackpot
 * ids, engine switching, respin fake reels and sticky icon settings. Most sections come from
 * in-code defaults. Load replaces ParamsConfig from the "SlotConfig" JSON object, with a factory
 * for a default instance, and fills the respin fake reel strips from "ReSpinsFakeReels". Every
 * other section keeps its defaults after Load. The switcher section ties each game mode to the
 * engine indexes it runs on.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot367.Configs
{
    public class Slot367MainConfig : ICustomGameConfig
    {
        public Slot367IconsConfig Icons { get; private set; } = new Slot367IconsConfig();
        public Slot367ParamsConfig ParamsConfig { get; private set; } = new Slot367ParamsConfig();
        public Slot367AnticipationConfig AnticipationConfig { get; private set; } = new Slot367AnticipationConfig();
        /// <summary>
        /// Rows per reel for the five main reels; the respin grid below has three reels of 4, 5 and
        /// 4 rows.
        /// </summary>
        public List<int> ReelsHeight { get; private set; } = new List<int>() { 3, 4, 5, 4, 3 };
        public List<int> RespinReelsHeight { get; private set; } = new List<int>() { 4, 5, 4 };
        public Slot367JackpotConfig JackpotConfig = new Slot367JackpotConfig();
        public Slot367SwitcherConfig SwitcherConfig { get; private set; } = new Slot367SwitcherConfig();
        public Slot367RespinsFakeReelsConfig RespinsFakeReelsConfig { get; private set; } = new Slot367RespinsFakeReelsConfig();
        public Slot367StickyIconsConfig StickyConfig { get; private set; } = new Slot367StickyIconsConfig();

        public void Load(JObject json)
        {
            ParamsConfig = json.ReadObject("SlotConfig", () => new Slot367ParamsConfig());
            // The read dictionary replaces the whole strip table; the RespinsFakeReelsConfig
            // instance itself is kept.
            RespinsFakeReelsConfig.ReSpinsFakeReels = json.ReadDictionary<int, List<List<int>>>("ReSpinsFakeReels");
        }
    }

    public class Slot367ParamsConfig
    {
        public int RegularEngineIndex { get; set; }
        public int LineCount { get; set; } = 5;
        public int ReelCount { get; set; } = 5;
        public int LinesCount { get; set; } = 100;
    }

    public class Slot367PrecogConfig
    {
        public int Probability = 50;
        public int WinMultiplier = 12;
    }

    public class Slot367ProgressionConfig
    {
        /// <summary>
        /// Each list holds seven thresholds starting at -1; the MaxState values 30 and 35 equal the
        /// second-to-last entry of the left and right lists.
        /// </summary>
        public List<int> LeftThreshold = new List<int>() { -1, 0, 2, 6, 20, 30, 100 };
        public List<int> RightThreshold = new List<int>() { -1, 0, 3, 8, 20, 35, 100 };
        public string LeftBowlKey = "leftBowl";
        public string RightBowlKey = "rightBowl";
        public int LeftThresholdMaxState = 30;
        public int RightThresholdMaxState = 35;
    }

    public class Slot367RespinsFakeReelsConfig : IRespinsFakeReelsConfig
    {
        public Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; }
    }

    public class Slot367StickyIconsConfig
    {
        public string Holder { get; } = "sticky_holder";

        /// <summary>
        /// Repeats the respin empty icon id 14 from the icons config.
        /// </summary>
        public int EmptyIconId { get; } = 14;
    }

    public class Slot367SwitcherConfig : IDefaultSwitcherConfig
    {
        public int RegularEngineIndex { get; set; }
        public IList<SlotSwitcherConfig> SlotSwitchers
        {
            get; set;
        } = new List<SlotSwitcherConfig>
        {
            new SlotSwitcherConfig
            {
                // Mode 0 runs engine 0 only, since new int[1] is a single zero; mode 1 runs
                // engines 1 through 13.
                GameMode = 0,
                EngineIndexes = new int[1],
                ActiveState = "show",
                InactiveState = "default"
            },
            new SlotSwitcherConfig
            {
                GameMode = 1,
                EngineIndexes = new[]{1,2,3,4,5,6,7,8,9,10,11,12,13},
                ActiveState = "show",
                InactiveState = "default"
            }
        };
        /// <summary>
        /// Returns a new list copied from the first switcher with that mode, or null when no
        /// switcher has it.
        /// </summary>
        public List<int> GetModeEngineIndexes(int gameMode) => SlotSwitchers.FirstOrDefault(s => s.GameMode == gameMode)?.EngineIndexes.ToList();
        /// <summary>
        /// Defaults to 1, the first engine of game mode 1.
        /// </summary>
        public int ReSpinsEngineIndex { get; set; } = 1;
    }
}
