namespace TelmeRia.Slot.Slot.Slot326.Chips
{
    /// <summary>
    /// Slot326 values.
    /// </summary>
    public interface ISlot326ChipsValueProvider
    {
        /// <summary>
        /// Gets the chip value.
        /// </summary>
        long GetChipValue(int iconId, bool isJackpot = false);
    }
}
