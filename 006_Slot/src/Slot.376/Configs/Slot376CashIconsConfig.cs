using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376CashIconsConfig
    {
        public List<int> CashIcons { get; set; } = new List<int>();

        public List<int> JackpotIcons { get; set; } = new List<int>();

        public List<int> MultiplierIcons { get; set; } = new List<int>();

        public int EmptyIconId { get; set; } = -1;

        /// <summary>
        /// Lines of the power free spins' booster zone (none known: no icon is on it).
        /// </summary>
        public List<int> BoosterZoneLines { get; set; } = new List<int>();

        public string SocialJackpotName { get; set; } = "social";

        /// <summary>
        /// Free spins colour (red, green, blue) to the cash icons of that colour.
        /// </summary>
        public Dictionary<string, List<int>> IconsToColorMapping { get; set; } = new Dictionary<string, List<int>>();

        /// <summary>
        /// Counter multiplier to the icons that give it.
        /// </summary>
        public Dictionary<int, List<int>> IconsToCounterMultiplierMapping { get; set; } = new Dictionary<int, List<int>>();

        /// <summary>
        /// Win lines multiplier to the icons that give it.
        /// </summary>
        public Dictionary<int, List<int>> IconsToWinLinesMultiplierMapping { get; set; } = new Dictionary<int, List<int>>();

        /// <summary>
        /// Jackpot id to the jackpot's name.
        /// </summary>
        public Dictionary<int, string> IconsToJackpotMapping { get; set; } = new Dictionary<int, string>
        {
            { 0, "mini" },
            { 1, "minor" },
            { 2, "major" },
            { 3, "social" },
        };

        /// <summary>
        /// Jackpot id to the id of the fly target that shows its progression.
        /// </summary>
        public Dictionary<int, int> JackpotIdToFlyIdMapping { get; set; } = new Dictionary<int, int>
        {
            { 0, 0 },
            { 1, 1 },
            { 2, 2 },
            { 3, 3 },
        };

        /// <summary>
        /// Jackpot progression used before the server sends any.
        /// </summary>
        public List<Slot376RedFreeSpinProgressionItem> DefaultJackpotProgressionTargets { get; set; } = new List<Slot376RedFreeSpinProgressionItem>();
    }
}
