/*
 * One jackpot definition from start game: its id, a type string and a double multiplier.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasJackpotItem
    {
        public int JackpotId { get; set; }
        public string Type { get; set; }
        public double Multiplier { get; set; }
    }
}
