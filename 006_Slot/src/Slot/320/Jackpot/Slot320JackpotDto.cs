/*
 * Plain data carrier for a jackpot: its id, win multiplier and amount.
 */
namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotDto
    {
        public int Id { get; set; }
        public int Multiplier { get; set; }
        public long WinAmount { get; set; }
    }
}
