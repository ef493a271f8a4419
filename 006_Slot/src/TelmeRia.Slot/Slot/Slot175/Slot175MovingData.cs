namespace TelmeRia.Slot.Slot.Slot175
{
    using System.Collections.Generic;
    using TelmeRia.Slot.Slot.Slot109;

    /// <summary>
    /// One nudged reel: the moving data with the icons the reel stops on after the nudge.
    /// </summary>
    public class Slot175MovingData : MovingData
    {
        public List<int> ReelIcons;
    }
}
