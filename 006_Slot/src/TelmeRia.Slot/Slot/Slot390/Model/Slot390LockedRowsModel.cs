namespace TelmeRia.Slot.Slot.Slot390.Model
{
    /// <summary>
    /// A reel row of the respins that stays locked till the respin row milestone reaches its threshold.
    /// </summary>
    public class Slot390LockedRowsModel
    {
        public int Id { get; set; }

        public bool IsLocked { get; set; }

        /// <summary>How much milestone progress the row still needs to unlock.</summary>
        public int Counter { get; set; }
    }
}
