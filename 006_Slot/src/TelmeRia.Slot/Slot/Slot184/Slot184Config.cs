using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// The custom config of slot 184, each list of lists by game stage (Slot184GameStates): the progressive ids of the
    /// progress panel's items and of the jackpots, the panel items' sizes, the collectible icons that feed each item and
    /// the icons they turn into, the prize icons' bet multipliers, the gong (landing) icons and the wheel's jackpot icons.
    /// Keys are the properties' names in camel case; every default is a guess (the machine's config is not in the sources).
    /// </summary>
    public class Slot184Config : ICustomGameConfig
    {
        public List<List<int>> ProgressiveIcons { get; private set; } = new List<List<int>>
        {
            new List<int> { 0, 1, 2 }, new List<int> { 3, 4, 5 }, new List<int> { 6, 7, 8 }, new List<int> { 9 }
        };

        public List<List<int>> ProgressiveJackpots { get; private set; } = new List<List<int>>
        {
            new List<int> { 10, 11, 12, 13 }, new List<int> { 10, 11, 12, 13 }, new List<int> { 10, 11, 12, 13 }, new List<int> { 10, 11, 12, 13 }
        };

        public List<List<int>> ProgressAmountMap { get; private set; } = new List<List<int>>
        {
            new List<int> { 10, 10, 10 }, new List<int> { 15, 15, 15 }, new List<int> { 20, 20, 20 }, new List<int> { 10 }
        };

        public List<List<int>> CollectiblesIcons { get; private set; } = new List<List<int>>
        {
            new List<int> { 2, 3, 4 }, new List<int> { 2, 3, 4 }, new List<int> { 2, 3, 4 }, new List<int> { 2 }
        };

        public List<List<int>> SubstitueCollectiblesIcons { get; private set; } = new List<List<int>>
        {
            new List<int> { 5, 6, 7 }, new List<int> { 5, 6, 7 }, new List<int> { 5, 6, 7 }, new List<int> { 5 }
        };

        public Dictionary<int, long> PrizeMultipliersIcons { get; private set; } = new Dictionary<int, long>
        {
            { 42, 1 }, { 43, 2 }, { 44, 3 }, { 45, 5 }, { 46, 10 }, { 47, 20 }
        };

        public List<int> GongIcons { get; private set; } = new List<int> { 39 };

        public List<int> JackpotIcons { get; private set; } = new List<int> { 48, 49, 50, 51 };

        public void Load(JObject json)
        {
            ProgressiveIcons = json.ReadObject("progressiveIcons", () => ProgressiveIcons);
            ProgressiveJackpots = json.ReadObject("progressiveJackpots", () => ProgressiveJackpots);
            ProgressAmountMap = json.ReadObject("progressAmountMap", () => ProgressAmountMap);
            CollectiblesIcons = json.ReadObject("collectiblesIcons", () => CollectiblesIcons);
            SubstitueCollectiblesIcons = json.ReadObject("substitueCollectiblesIcons", () => SubstitueCollectiblesIcons);
            PrizeMultipliersIcons = json.ReadObject("prizeMultipliersIcons", () => PrizeMultipliersIcons);
            GongIcons = json.ReadObject("gongIcons", () => GongIcons);
            JackpotIcons = json.ReadObject("jackpotIcons", () => JackpotIcons);
        }
    }
}
