namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter
{
    /// <summary>
    /// The scatter game of slot 273: its buttons, the game zone whose free spins mode a pick gives, the mystery pack
    /// (its button, its states' prefix and its win text) and the delay before the popup closes (ms).
    /// </summary>
    public class Slot273ScatterGameConfig
    {
        public int ButtonCount { get; set; }
        public int ActiveGameZone { get; set; }
        public int MysteryPack { get; set; }
        public string MysteryId { get; set; }
        public string WinTextId { get; set; }
        public int ScatterPopupCloseDelay { get; set; }
    }
}
