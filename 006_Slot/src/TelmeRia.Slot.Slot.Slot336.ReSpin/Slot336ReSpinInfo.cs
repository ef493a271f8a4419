/*
 * Holds one re-spin mode's settings: its numeric id, its slot mode, and string labels for name,
 * base type, popup, counter and grid, all settable after construction.
 */
namespace TelmeRia.Slot.Slot.Slot336.ReSpin
{
    public class Slot336ReSpinInfo
    {
        public int ReSpinModeId { get; set; }
        public int ReSpinSlotMode { get; set; }
        public string ReSpinName { get; set; }
        public string BaseReSpinType { get; set; }
        public string PopupState { get; set; }
        public string CounterState { get; set; }
        public string GridType { get; set; }

        /// <summary>
        /// Takes every value by position in property order, so swapping two string arguments still
        /// compiles but stores them under the wrong property.
        /// </summary>
        public Slot336ReSpinInfo(int reSpinModeId, int reSpinSlotMode, string reSpinName, string baseReSpinType, string popupState, string counterState, string gridType)
        {
            ReSpinModeId = reSpinModeId;
            ReSpinSlotMode = reSpinSlotMode;
            ReSpinName = reSpinName;
            BaseReSpinType = baseReSpinType;
            PopupState = popupState;
            CounterState = counterState;
            GridType = gridType;
        }
    }
}
