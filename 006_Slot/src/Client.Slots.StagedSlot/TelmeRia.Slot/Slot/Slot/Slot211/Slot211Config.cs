using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot211
{
    /// <summary>
    /// The custom config of slot 211: its expanding wilds and its multiplier feature.
    /// The values given in the slot's config replace these; its jackpot counters count like Slot137's.
    /// </summary>
    public class Slot211Config : ICustomGameConfig, IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public Slot211ExpandingWildConfig ExpandingWild { get; set; } = new Slot211ExpandingWildConfig();

        public Slot211MultiplierFeatureConfig MultiplierFeature { get; set; } = new Slot211MultiplierFeatureConfig();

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

    /// <summary>The expanding wilds of slot 211: the icons that expand, and the free spins scatter.</summary>
    public class Slot211ExpandingWildConfig
    {
        public int ScatterFSIconId { get; set; }

        public IList<int> ExpandingIconsIds { get; set; } = new List<int>();
    }

    /// <summary>The multiplier feature of slot 211: the delays (ms) around the change to the bonus.</summary>
    public class Slot211MultiplierFeatureConfig
    {
        public int DelayBeforeChangeToBonus { get; set; } = 500;

        public int DelayAfterChangeToBonus { get; set; } = 500;
    }
}
