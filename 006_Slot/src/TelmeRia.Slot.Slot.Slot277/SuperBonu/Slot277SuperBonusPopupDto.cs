using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot277.SuperBonus
{
    /// <summary>
    /// What the super bonus popup of slot 277 shows: the wheel sectors already won, the free spins left to the
    /// bonus, and the average bet they play at.
    /// </summary>
    public class Slot277SuperBonusPopupDto
    {
        public IEnumerable<int> ActiveSectors { get; set; } = new List<int>();

        public int FreeSpinsLeft { get; set; }

        public double AverageBet { get; set; }
    }
}
