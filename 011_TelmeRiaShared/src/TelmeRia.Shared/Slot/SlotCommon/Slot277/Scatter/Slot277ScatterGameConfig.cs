namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter
{
    /// <summary>The scatter game of slot 277: how long (ms) the selection popup stays after the choice.</summary>
    public class Slot277ScatterGameConfig
    {
        public int ScatterPopupCloseDelay { get; set; }
    }
}
