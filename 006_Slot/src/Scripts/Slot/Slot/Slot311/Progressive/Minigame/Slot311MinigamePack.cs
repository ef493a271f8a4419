/*
 * Holds the result of a minigame: the win amount, the multiplier and the number of picks.
 */
namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigamePack
    {
        public long WinAmount { get; set; }
        public int Multiplier { get; set; }
        public int Picks { get; set; }
    }
}
