using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot262
{
    /// <summary>
    /// The custom config of slot 262: its regular game, reel multipliers, random and fake reels, respins, scatter popup,
    /// jackpots and slot modes, one flat object (the values given in the slot's config replace these).
    /// </summary>
    public class Slot262Config : ICustomGameConfig, IJackpotConfig, ISlot262RegularConfig, ISlot262MultipliersConfig,
        ISlot262RandomReelsConfig, ISlot262RespinsConfig, ISlot262ScatterConfig, ISlot262SmartFakeReelsConfig,
        ISlotSwitcherModesEngineConfig
    {
        // regular game; the jackpot panel's progressives and counting as Slot252Config's (guesses)
        public int ReelCount { get; set; } = 5;
        public int LineCount { get; set; } = 3;
        public int RegularEngineIndex { get; set; }
        public int ScatterIconId { get; set; } = 1;
        public int FrameIconId { get; set; }
        public IList<int> JackpotProgressiveIds { get; set; } = new List<int> { 0, 1, 2, 3 };
        public int JackpotShiftDuration { get; set; } = 250;
        public int JackpotCountingDelta { get; set; } = 100;

        // the respins' sticky (cash) icons, the frame they get on the regular reels and the icon under them (none by default)
        public List<int> StickyIconsIds { get; set; } = new List<int>();
        public int StickyIconId { get; set; }

        // reel multipliers (none by default)
        public int EngineIndex { get; set; }
        public IList<int> RegularActiveMultiplierIcons { get; set; } = new List<int>();
        public IList<int> RegularInactiveMultiplierIcons { get; set; } = new List<int>();
        public IList<int> FreeSpinsMultiplierIcons { get; set; } = new List<int>();
        public int MultiplierSubstituteIcon { get; set; }
        public IList<int> AllMultiplierIcons { get; set; } = new List<int>();
        public IList<Tuple<int, string>> StateByMultiplier { get; set; } = new List<Tuple<int, string>>();
        public int SubstituteRemoveDelay { get; set; }
        public float MultiplierAnimationDelayDivider { get; set; } = 1;

        // random and fake reels
        public IList<int> RegularIconsIds { get; set; } = new List<int>();
        public IList<int> RespinIconsIds { get; set; } = new List<int>();
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; set; } = new Dictionary<int, IList<int>>();

        // respins and the scatter popup (delays as Slot252RespinsConfig's respin counter's: guesses)
        public int ForceFinishMultiplier { get; set; }
        public int RespinCounterUpdateDelay { get; set; } = 500;
        public int RespinRetriggerDelay { get; set; } = 500;
        public int DelayBeforeWinUpdate { get; set; } = 500;
        public int ScatterPopupCloseDelay { get; set; } = 1000;
        public int ScatterPopupShowUnselectedItemDelay { get; set; } = 500;

        // slot modes: 0 the regular reels (engine 0), 2 the respin rows (engines 1-3, as Slot262SlotParams makes them)
        public int RegularSlotMode { get; set; }
        public int FreeSpinSlotMode { get; set; } = 1;
        public int RespinSlotMode { get; set; } = 2;
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; set; } = new Dictionary<int, IList<int>>
        {
            { 0, new List<int> { 0 } },
            { 1, new List<int> { 0 } },
            { 2, new List<int> { 1, 2, 3 } },
        };

        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }
}
