using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.SlotCommon.Slot203
{
    /// <summary>
    /// The custom config of slot 203 (and the slots built on it). The values given in the slot's config replace these.
    /// </summary>
    public class Slot203Config : ICustomGameConfig
    {
        public Slot203FreeSpinsConfig FreeSpins { get; set; } = new Slot203FreeSpinsConfig();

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

    /// <summary>
    /// The free spins of slot 203: the jackpot progressive, the gifts progressives (one per reel, each with its icons),
    /// the texts of the collect panel, and the delays (ms) of the gifts animations.
    /// </summary>
    public class Slot203FreeSpinsConfig
    {
        public int[] JackpotProgressiveId { get; set; } = new int[0];

        public int[] GiftsProgressiveIds { get; set; } = new int[0];

        public IList<int> GiftsProgressiveReelsIds { get; set; } = new List<int>();

        public IList<IList<int>> GiftsProgressiveIconsIds { get; set; } = new List<IList<int>>();

        /// <summary>"{0}" is the max progress.</summary>
        public string CollectTemplate { get; set; } = "COLLECT {0}";

        /// <summary>"{0}" is the progress collected, "{1}" the max progress.</summary>
        public string CollectCompletedTemplate { get; set; } = "{0}/{1}";

        public float GiftFlyingSpeedMultiplier { get; set; } = 1;

        public int SubstituteRemoveDelay { get; set; } = 500;

        public int DelayBeforeReplaceIcons { get; set; } = 500;

        public int DelayAfterSelectionInScatterGame { get; set; } = 1000;
    }
}
