using TelmeRia.Slot.Slot.Slot134.Scatter;

namespace TelmeRia.Slot.LinearWheel
{
    /// <summary>
    /// The parameters of a wheel of fortune that a machine gives in code rather than in its custom config (slot 148):
    /// the coins multiplier of each sector, as slot 134's wheel of fortune config.
    /// </summary>
    public interface IWheelOfFortuneParameters : IWheelOfFortuneConfig
    {
    }
}
