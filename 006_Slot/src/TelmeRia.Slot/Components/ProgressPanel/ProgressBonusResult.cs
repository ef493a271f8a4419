using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>What a progress panel bonus game won: the win, the progressive prize, the scatter chosen and the boost granted.</summary>
    public class ProgressBonusResult
    {
        public long Win { get; set; }
        public long ProgressivePrize { get; set; }
        public ScatterInfo ScatterInfo { get; set; }
        public TelmeRia.Core.ReelNetAPI.Model.ScatterGameBoostItem Boost { get; set; }
    }
}
