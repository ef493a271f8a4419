/*
 * Holds the regular engine index as a settable int.
 */
namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public interface ISlot269EngineConfig
    {
        int RegularEngineIndex { get; set; }
    }
}
