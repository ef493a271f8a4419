/*
 * Supplies the name of the indicator button node as a string.
 */
namespace TelmeRia.Slot.Slot.Slot290.Config.FeatureBet
{
    public interface ISlot290IndicatorButtonConfig
    {
        string IndicatorButtonNodeName { get; }
    }
}
