/*
 * Holds a feature id and the total number of feature spins.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276FeatureConfig
    {
        int FeatureId { get; }
        int TotalFeatureSpinsAmount { get; }
    }
}
