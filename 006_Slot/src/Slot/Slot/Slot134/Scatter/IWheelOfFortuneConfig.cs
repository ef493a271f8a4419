namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    /// <summary>
    /// The config of the slot 134 wheel of fortune: the coins multiplier of each sector.
    /// </summary>
    public interface IWheelOfFortuneConfig
    {
        float[] CoinsMultipliers { get; }
    }
}
