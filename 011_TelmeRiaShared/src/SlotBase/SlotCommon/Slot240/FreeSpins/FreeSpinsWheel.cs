namespace TelmeRia.Shared.Slot.SlotCommon.Slot240
{
    /// <summary>
    /// The special icons of slot 240's free spins wheel (the last reel): the one that adds a free spin. Its id is a
    /// guess (the wheel's symbols are 1-10, the plus one comes after them).
    /// </summary>
    public enum FreeSpinsWheel
    {
        PlusOne = 11,
    }
}
