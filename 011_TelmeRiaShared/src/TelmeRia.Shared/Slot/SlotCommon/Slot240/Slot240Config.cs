using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot240
{
    /// <summary>
    /// Settings of slot 240 (its custom_config.json): its reels and icons, the reel sets that the free spins spin as
    /// their progress grows, and the texts of its rapid jackpots panel.
    /// </summary>
    public class Slot240Config : ICustomGameConfig, IReelSets
    {
        public int ReelCount { get; set; } = 5;
        public int LineCount { get; set; } = 3;
        public int WildIconId { get; set; } = 2;
        public int ScatterIconId { get; set; } = 1;

        public ReelSet[] Sets { get; set; } = new ReelSet[0];

        /// <summary>The jackpot texts of the rapid panel, the smallest jackpot's last (as 248's).</summary>
        public List<string> RapidJackpotNames { get; set; } = new List<string>();

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.Create(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }
}
