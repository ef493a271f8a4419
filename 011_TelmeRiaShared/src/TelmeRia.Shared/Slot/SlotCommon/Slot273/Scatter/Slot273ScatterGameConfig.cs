namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter
{
    /// <summary>
    /// The scatter game selector of slot 273: the number of buttons, the game zone that the selected pack plays,
    /// the mystery pack (its button shows the won free spins and its mystery state), and the close delay (ms).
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
