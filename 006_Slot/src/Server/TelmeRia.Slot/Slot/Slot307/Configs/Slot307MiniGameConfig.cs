/*
 * Mini game settings: PopupCloseDelay defaults to 2000 and DimmedJackpotStates to states 0 through
 * 4.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    public class Slot307MiniGameConfig
    {
        public int PopupCloseDelay { get; set; } = 2000;
        public List<int> DimmedJackpotStates { get; set; } = new List<int>
        {
            0, 1, 2, 3, 4
        };
    }
}
