/*
 * Shapes the JSON reply that lists a user's collectible albums: the response holds the albums and
 * a ShowTutorial flag, and each album holds an Id, its CollectedSet list and its active group ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Collectibles
{
    public class CollectiblesUserCardsResponse
    {
        [JsonProperty("Albums")]
        public List<CollectedAlbum> Albums { get; set; }

        [JsonProperty("ShowTutorial")]
        public bool ShowTutorial { get; set; }
    }

    public class CollectedAlbum
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Sets")]
        public List<CollectedSet> Sets { get; set; }

        [JsonProperty("ActiveGroups")]
        public List<int> ActiveGroups { get; set; }
    }
}
