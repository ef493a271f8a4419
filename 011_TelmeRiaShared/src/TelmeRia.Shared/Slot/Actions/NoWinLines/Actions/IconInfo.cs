namespace TelmeRia.Slot.Actions.NoWinLines.Actions
{
    /// <summary>
    /// To mark the specified icon data
    /// </summary>
    internal struct IconInfo
    {
        public int IconId;
        public int ReelId;
        public int RowId;
        public int OrdinalNumber;
    }
}
