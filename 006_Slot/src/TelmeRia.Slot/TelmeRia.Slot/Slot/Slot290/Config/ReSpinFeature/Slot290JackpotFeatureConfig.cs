using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature
{
    /// <summary>
    /// The jackpot feature of slot 290: the state of the jackpot icon and of the jackpot popup for each jackpot id.
    /// </summary>
    public class Slot290JackpotFeatureConfig
    {
        public int JackpotPopupDelay { get; set; } = 500;

        public Dictionary<int, string> JackpotIdStateMapping { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> JackpotIdStatePopupMapping { get; set; } = new Dictionary<int, string>();
    }
}
