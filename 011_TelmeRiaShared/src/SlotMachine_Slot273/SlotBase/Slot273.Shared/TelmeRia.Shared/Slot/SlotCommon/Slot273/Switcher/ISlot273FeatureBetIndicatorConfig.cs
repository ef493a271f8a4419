/*
 * Gives the name of the node used as the feature bet indicator.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher
{
    public interface ISlot273FeatureBetIndicatorConfig
    {
        string IndicatorNodeName { get; }
    }
}
