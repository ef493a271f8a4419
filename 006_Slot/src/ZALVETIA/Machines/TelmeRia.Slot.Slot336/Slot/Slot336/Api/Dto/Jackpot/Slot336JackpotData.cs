/*
 * One jackpot result: an integer jackpot id, a double amount and a type string.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot
{
    [UsedImplicitly]
    public class Slot336JackpotData
    {
        public int JackpotId { get; set; }
        public double Amount { get; set; }
        public string Type { get; set; }
    }
}
