/*
 * Settable Slot355 parameters: line and reel counts, animation engine index, and regular engine
 * count and indexes.
 */
namespace TelmeRia.Slot.Slot.Slot355.Configs
{
    public interface ISlot355ParamsConfig
    {
        int LineCount { get; set; }
        int ReelCount { get; set; }
        int AnimEngineIndex { get; set; }
        int RegularEngineCount { get; set; }
        int[] RegularEnginesIndexes { get; set; }
    }
}
