using Newtonsoft.Json;

namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    /// <summary>The buy bonus feature of the start game response.</summary>
    public class BuyBonusStartGameDto
    {
        [JsonProperty("priceMultiplier")]
        public int PriceMultiplier { get; set; }
    }
}
