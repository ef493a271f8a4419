/*
 * Maps a JSON reply listing PackageForBet entries, each with a minimum bet, a package group number
 * and a list of package ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Collectibles
{
    public class RewardRulesResponse
    {
        [JsonProperty("PackagesForBet")]
        public IList<PackageForBet> PackagesForBet { get; set; }
    }

    public class PackageForBet
    {
        [JsonProperty("MinBet")]
        public long MinBet { get; set; }

        [JsonProperty("PackageGroup")]
        public int PackageGroup { get; set; }

        [JsonProperty("Packages")]
        public IList<int> Packages { get; set; }
    }
}
