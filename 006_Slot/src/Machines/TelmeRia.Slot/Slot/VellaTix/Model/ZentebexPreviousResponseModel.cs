/*
 * The data carried over from the previous response when a game starts. ConvertPrevious fills it,
 * with zeros or null wherever the source has nothing.
 */
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Slot.Slot.VellaTix.Model
{
    public class ZentebexPreviousResponseModel
    {
        public MaasProgressStateModel ProgressState { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public long FreeSpinsAmount { get; set; }
        public string FreeSpinWheelName { get; set; }
        /// <summary>
        /// This is 0 when absent. The price provider raises any value below 1 up to 1.
        /// </summary>
        public int PrizeMultiplier { get; set; }
        public int MultiplierInfoValue { get; set; }
    }
}
