namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter
{
    /// <summary>The scatter game of slot 277: the delay before its popup closes (ms).</summary>
    public class Slot277ScatterGameConfig
    {
        public int ScatterPopupCloseDelay { get; set; }
    }
}
