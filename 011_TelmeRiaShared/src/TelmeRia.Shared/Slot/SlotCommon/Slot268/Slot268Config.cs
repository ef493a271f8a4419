using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Slot.Slot268.FakeReels;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot268
{
    /// <summary>
    /// The custom config of slot 268 (as its module reads it): the regular game with its tall icons, the walking wilds
    /// of the respins and of the free spins, the jackpots, and the anticipation. The values given in the slot's config
    /// replace these. The scatter game's config, which the module also reads, is 261's (its selector's button count):
    /// nothing in the sources tells other members.
    /// </summary>
    public class Slot268Config : ICustomGameConfig
    {
        public Slot268RegularConfig Regular { get; set; } = new Slot268RegularConfig();
        public Slot268ReSpinsConfig ReSpins { get; set; } = new Slot268ReSpinsConfig();
        public Slot268JackpotConfig Jackpot { get; set; } = new Slot268JackpotConfig();
        public Slot268FreeSpinConfig FreeSpinConfig { get; set; } = new Slot268FreeSpinConfig();
        public ManualReelCalculatorConfig ManualReelCalculatorConfig { get; set; } = new ManualReelCalculatorConfig { ReelIndexes = new List<int>() };
        public AnticipationConfig Anticipation { get; set; } = new AnticipationConfig();
        public Slot261ScatterGameConfig ScatterGameConfig { get; set; } = new Slot261ScatterGameConfig();

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }

    /// <summary>The regular game of slot 268: its size and its two tall icons (their ids and sizes in cells).</summary>
    public class Slot268RegularConfig : ISlot268RegularConfig
    {
        public int ReelCount { get; set; } = 5;
        public int LineCount { get; set; } = 3;
        public int TallIconId1 { get; set; }
        public int TallIconId2 { get; set; }
        public int TallIcon1Height { get; set; } = 1;
        public int TallIcon2Height { get; set; } = 1;
        public int TallIcon1Width { get; set; } = 1;
        public int TallIcon2Width { get; set; } = 1;
    }

    /// <summary>The walking wilds of slot 268: the wilds walking each way, the icon of their collision and its delay.</summary>
    public class Slot268WalkingWildConfig : ISlot268WalkingWildConfig
    {
        public int RightToLeftIconId { get; set; }
        public int LeftToRightIconId { get; set; }
        public int CollideIconId { get; set; }
        public int MoveToCollideDelay { get; set; }
    }

    /// <summary>The respins of slot 268: their walking wilds and the delay before their end popup.</summary>
    public class Slot268ReSpinsConfig : Slot268WalkingWildConfig, ISlot268ReSpinsConfig
    {
        public int DelayBeforeEndReSpinsPopup { get; set; }
    }

    /// <summary>The free spins of slot 268: their walking wilds and the scatter game's fake reels by item id.</summary>
    public class Slot268FreeSpinConfig : Slot268WalkingWildConfig, ISlot268FreeSpinConfig
    {
        public Dictionary<int, Slot268ScatterGameFakeReelItem> ScatterGameFakeReelItemById { get; set; } = new Dictionary<int, Slot268ScatterGameFakeReelItem>();
    }

    /// <summary>The jackpots of slot 268: the progress that fills them and the type (name) of each by id.</summary>
    public class Slot268JackpotConfig : ISlot268JackpotConfig
    {
        public int MaxProgress { get; set; }
        public IDictionary<int, string> JackpotTypeById { get; set; } = new Dictionary<int, string>();
    }
}
