using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot252
{
    /// <summary>
    /// The custom config of slot 252 (and the slots built on it): the regular game, the respins and the slot modes.
    /// The values given in the slot's config replace these.
    /// </summary>
    public class Slot252Config : ICustomGameConfig, IJackpotConfig
    {
        // the jackpot panel's progressives and counting, as Slot211Config's (252's jackpot component is 211's): guesses
        public IList<int> JackpotProgressiveIds { get; set; } = new List<int> { 0, 1, 2, 3 };

        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public Slot252RegularConfig Regular { get; set; } = new Slot252RegularConfig();

        public Slot252RespinsConfig Respins { get; set; } = new Slot252RespinsConfig();

        [JsonIgnore]
        public ISlot252SlotSwitcherConfig Switcher { get; set; } = new Slot252SwitcherConfig();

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

    /// <summary>The regular game of slot 252: its size and the icons its reels show.</summary>
    public class Slot252RegularConfig
    {
        public int ReelCount { get; set; } = 5;

        public int LineCount { get; set; } = 3;

        public List<int> RegularIconsIds { get; set; } = new List<int>();

        public IList<int> GiantFreeSpinsIconIds { get; set; } = new List<int>();

        public int ScatterIconId { get; set; }

        public int GiantScatterIconId { get; set; }

        public int RegularEngineIndex { get; set; }

        /// <summary>The icons a fake reels icon may be replaced with while the white pearl is in play (none by default).</summary>
        public Dictionary<int, IList<int>> FakeReelsWhitePearlReplaceRules { get; set; } = new Dictionary<int, IList<int>>();

        /// <summary>The same while the black pearl is not in play (none by default).</summary>
        public Dictionary<int, IList<int>> FakeReelsBlackPearlReplaceRules { get; set; } = new Dictionary<int, IList<int>>();
    }

    /// <summary>
    /// The respins of slot 252: the empty icons, the locked zones (and the engines of each), the mega jackpot
    /// progressives, and the game stage of the giant respins.
    /// </summary>
    public class Slot252RespinsConfig
    {
        public int EmptyIconId { get; set; }

        public int GiantEmptyIconId { get; set; }

        public int GiantRespinsGameStage { get; set; }

        public int RespinFirstLockedZoneId { get; set; } = 1;

        public SortedDictionary<int, IList<int>> EnginesByZoneId { get; set; } = new SortedDictionary<int, IList<int>>
        {
            { 0, new List<int> { 2 } },
            { 1, new List<int> { 3 } },
            { 2, new List<int> { 4 } },
        };

        public IList<int> MegaJackpotProgressiveIds { get; set; } = new List<int>();

        /// <summary>The delay of the respin counter panel's update, as Slot317RespinConfig's (guess).</summary>
        public int RespinCounterUpdateDelay { get; set; } = 500;

        /// <summary>The icons that stick in the respins, the frame they get on the regular reels and the icon under them (none by default).</summary>
        public List<int> StickyIconsIds { get; set; } = new List<int>();

        public int StickyFrameIconId { get; set; }

        public int StickyIconId { get; set; }
    }

    /// <summary>
    /// The slot modes of slot 252: the regular slot, the free spins (with the giant reel), the respins field and the
    /// respins field with the giant reel.
    /// </summary>
    public class Slot252SwitcherConfig : ISlot252SlotSwitcherConfig
    {
        public int RegularSlotMode => 0;

        public int FreeSpinSlotMode => 1;

        public int RespinSlotMode => 2;

        public int RespinGiantReelSlotMode => 3;

        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];

        // the engines of Slot252SlotParams: 0 the regular reels, 1-12 the respin lines, 13 the free spins' giant reel,
        // 14-17 the respins' giant reels (from its reel mappings)
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; } = new Dictionary<int, IList<int>>
        {
            { 0, new List<int> { 0 } },
            { 1, new List<int> { 0, 13 } },
            { 2, new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 } },
            { 3, new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 14, 15, 16, 17 } },
        };
    }
}
