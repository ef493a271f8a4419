using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot270.Configs
{
    /// <summary>
    /// The free spins mode ids of slot 270: the book free spins and super free spins (one per book page), the
    /// double multiplier free spins, and the free spins mode each scatter game start leads to.
    /// </summary>
    public class Slot270FreeSpinsModeIdConfig
    {
        public List<int> BookFreeSpinsModeIdsList { get; set; } = new List<int>();

        public List<int> BookSuperFreeSpinsModeIdsList { get; set; } = new List<int>();

        public int DoubleMultiplierModeId { get; set; } = -1;

        public Dictionary<int, int> StartFreeSpinsModeIdDependencies { get; set; } = new Dictionary<int, int>();
    }
}
