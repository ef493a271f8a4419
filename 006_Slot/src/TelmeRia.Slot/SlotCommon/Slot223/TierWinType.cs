namespace TelmeRia.Slot.SlotCommon.Slot223
{
    /// <summary>
    /// How a quest tier of Slot223 ended.
    /// </summary>
    public enum TierWinType
    {
        Win,
        Lose
    }
}
