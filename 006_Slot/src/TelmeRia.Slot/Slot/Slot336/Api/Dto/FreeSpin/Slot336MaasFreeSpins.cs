/*
 * Maps the JSON keys "f" and "t" to the total and current free-spin amounts.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    public class Slot336MaasFreeSpins
    {
        [JsonProperty("f")] public int TotalFreeSpinAmount { get; set; }
        [JsonProperty("t")] public int CurrentFreeSpinAmount { get; set; }
    }
}
